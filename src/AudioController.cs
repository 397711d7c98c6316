/*
 * Sets this object's music volume from the stored "musicVolumen" preference (default 1), muting it
 * at start in MainScene and sharing that scene check through the static isMainScene.
 */
using UnityEngine;
using System.Collections;

public class AudioController : MonoBehaviour {

	public static bool isMainScene;
	public bool destroy;

	private IEnumerator Wait(){
				yield return new WaitForSeconds (0.5f);
				audio.volume =  PlayerPrefs.GetFloat ("musicVolumen", 1);
		}

	// Use this for initialization
	void Start () {
				audio.volume = 0;
				if (Application.loadedLevelName == "MainScene") {
						isMainScene = true;
						audio.volume = 0;
				} else {
						isMainScene = false;
						audio.volume = PlayerPrefs.GetFloat ("musicVolumen", 1);
				}
		}

	void Awake(){
				if (destroy == false) {
						DontDestroyOnLoad (gameObject);
				}
		}
	
	// Update is called once per frame
	void Update () {
		// Objects tagged audioGame stay silent every frame except in CandyScene and ScoreScene;
		// any other object takes the preference volume each frame.
		if(Application.loadedLevelName  != "CandyScene" && Application.loadedLevelName != "ScoreScene" && tag == "audioGame")
		{

			audio.volume = 0;
		}else{
			
			audio.volume =  PlayerPrefs.GetFloat ("musicVolumen", 1);
		}
	}
}
