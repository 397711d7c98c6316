using UnityEngine;

public class Billboard : MonoBehaviour {
	private Transform target;
	private Quaternion rot;
	private string currentScene;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Transform> ();
		currentScene = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so objects tagged children always face the camera, and
		// everything else turns only outside MainScene and MainGame.
		if(currentScene != "MainScene" && currentScene != "MainGame" || tag == "children")
			transform.LookAt (target);
	}
}
