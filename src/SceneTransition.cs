/*
 * Plays a scene transition and routes scene changes through shared static flags. Start resets the
 * flags and either enables the GUI at once on the candy, score and splash scenes or plays the
 * transition animation; GUIEnable toggles isGUIEnable. Once changeScene is set, Update plays the
 * transition in reverse, and LoadScene picks the target in order: credits, settings, tutorial,
 * retry, else nextLevel.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour {
	public static bool isGUIEnable, changeScene, toCredits, toSettings, toTutorial, retry;
	public string nextLevel;

	private bool destroyAudio;

	// Use this for initialization
	void Start () {
		destroyAudio = false;
		changeScene = false;
		isGUIEnable = false;
		toCredits = false;
		toSettings = false;
		toTutorial = false;
		retry = false;

		// With no saved isFirstGame value, the next change from the main scene goes to the
		// tutorial.
		if(Application.loadedLevelName == "MainScene" && PlayerPrefs.GetInt("isFirstGame", 0) == 0) {
			toTutorial = true;
		}

		if (Application.loadedLevelName == "CandyScene" 		||
			Application.loadedLevelName == "ScoreScene" 		||
			Application.loadedLevelName == "SplashScreen") {
			isGUIEnable = true;
		}else {
			animation.Play();
		}
	}

	public void DestroyAudio() {
		if (Application.loadedLevelName == "MainScene" && !toCredits && !toSettings && !toTutorial && changeScene) {
			destroyAudio = true;
		}
		
		if((Application.loadedLevelName != "MainScene"  &&
			Application.loadedLevelName != "Credits" 	&&
			Application.loadedLevelName != "SettingsScene") &&
			changeScene && !AudioController.isMainScene) {
			destroyAudio = true;
		}

		if(Application.loadedLevelName == "Tutorial" && changeScene) {
			destroyAudio = true;
		}
	}

	public void LoadScene() {
		if (changeScene) {
			if(toCredits) {
				Application.LoadLevel("Credits");
			} else if(toSettings) {
				Application.LoadLevel("SettingsScene");
			} else if(toTutorial) {
				Application.LoadLevel("Tutorial");
			} else if(retry) {
				Application.LoadLevel("MainGame");
			} else {
				Application.LoadLevel(nextLevel);
			}
		}
	}

	public void GUIEnable() {
		isGUIEnable = !isGUIEnable;
	}

	// Update is called once per frame
	void Update () {
		// DestroyAudio only sets the flag; the object is removed here.
		if (destroyAudio && Application.loadedLevelName != "SplashScreen")
			DestroyImmediate(GameObject.FindGameObjectWithTag("audio"));

		if (changeScene && !animation.isPlaying) {
			// A speed of -1 starting from the clip's end plays it backwards; the isPlaying check
			// stops it restarting while it runs.
			animation["SceneTransition"].speed = -1;
			animation["SceneTransition"].time = animation["SceneTransition"].length;
			animation.Play("SceneTransition");
		}
	}
}
