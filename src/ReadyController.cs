/*
 * Drives the ready countdown sign: once the GUI is enabled, Update shows Start_3 and plays the
 * animation once. Each Next call then moves to Start_2, Start_1 and Pinata, replaying from the
 * start, and the fourth call disables the animation.
 */
using UnityEngine;

public class ReadyController : MonoBehaviour {
	private int number;
	private bool firstAnim;

	// Use this for initialization
	void Start () {
		number = 0;
		firstAnim = false;
		// This texture stays until Update sees the GUI enabled.
		renderer.material.mainTexture = Resources.Load("Textures/alpha") as Texture;
	}

	public void Next() {
		number++;
		switch(number) {
			case 1:
				renderer.material.mainTexture = Resources.Load("GUI/Start_2") as Texture;
				break;
			case 2:
				renderer.material.mainTexture = Resources.Load("GUI/Start_1") as Texture;
				break;
			case 3:
				renderer.material.mainTexture = Resources.Load("GUI/Pinata") as Texture;
				break;
			case 4:
				animation.enabled  = false;
				break;
		}
		animation.Rewind();
		animation.Play();
	}

	// Update is called once per frame
	void Update () {
		if (SceneTransition.isGUIEnable && !firstAnim) {
			animation.Play();
			renderer.material.mainTexture = Resources.Load("GUI/Start_3") as Texture;
			firstAnim = true;
		}
	}
}
