using UnityEngine;

/// <summary>
/// Shows the candies caught, the multiplier and their product, which Start banks once into "Total Candies". In the
/// tutorial it shows the tutorial's candies, banks nothing and marks the first game as played.
/// </summary>
public class ScoreSceneGUI : MonoBehaviour {

	private bool isTutorial;
	private int candies, multiplier;
	private float widthPor, heightPor;

	// Use this for initialization
	void Start () {
		widthPor = Screen.width / 640f;
		heightPor = Screen.height / 960f;
		isTutorial = Application.loadedLevelName == "Tutorial";
		if (isTutorial) {
			candies = Tutorial.score;
			PlayerPrefs.SetInt("isFirstGame", 1);
		} else {
			candies = PlayerPrefs.GetInt("Player Score");
			multiplier = PlayerPrefs.GetInt("multiplier");
			PlayerPrefs.SetInt("Total Candies", PlayerPrefs.GetInt("Total Candies") + candies * multiplier);
		}
	}

	void OnGUI () {
		if (!SceneTransition.isGUIEnable)
			return;
		GUI.Label(new Rect(170 * widthPor, 250 * heightPor, 300 * widthPor, 60 * heightPor), "Candies " + candies);
		if (!isTutorial) {
			GUI.Label(new Rect(170 * widthPor, 330 * heightPor, 300 * widthPor, 60 * heightPor), "Multiplier " + multiplier);
			GUI.Label(new Rect(170 * widthPor, 410 * heightPor, 300 * widthPor, 60 * heightPor), "Score " + candies * multiplier);
		}
		if (GUI.Button(new Rect(200 * widthPor, 600 * heightPor, 250 * widthPor, 90 * heightPor), "Retry")) {
			SceneTransition.retry = true;
			SceneTransition.changeScene = true;
		}
		if (GUI.Button(new Rect(250 * widthPor, 750 * heightPor, 140 * widthPor, 70 * heightPor), "Exit"))
			SceneTransition.changeScene = true;
	}
}
