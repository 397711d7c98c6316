/*
 * Fades the splash plane in at 0.3 alpha per second and changes scene on a click, or once alpha
 * reaches 3 after about ten seconds; Start also stores a random day from 0 to 2.
 */
using UnityEngine;

public class SplashScreenGUI : MonoBehaviour {

	public GameObject plane;
	Color alpha;
	bool skip;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("day", Random.Range(0, 3));
		alpha = Color.white;
		alpha.a = 0.001f;
		plane.renderer.material.color = alpha;
		skip = false;
	}

	void Alpha(int dir) {
		alpha.a += (dir * 0.3f * Time.deltaTime);
		plane.renderer.material.color = alpha;
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			skip = true;
			SceneTransition.changeScene = true;
		}
		Alpha (1);
		if (alpha.a >= 3 && !skip)
			SceneTransition.changeScene = true;
	
	}
}
