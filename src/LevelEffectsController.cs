/*
 * Sets this audio source's volume to volumenMax times the saved effects volume (default 1); in
 * CandyScene the mmm voices play at 0.8 with a 2 in 10 chance and are otherwise silent.
 */
using UnityEngine;

public class LevelEffectsController : MonoBehaviour {

	public float volumenMax;
	private int rifa;
	// Use this for initialization
	void Start () {
		if(this.tag == "mmmNino" || this.tag == "mmmNina"){  
			if(Application.loadedLevelName == "CandyScene"){
				volumenMax = Random.Range (0.5f,1);
				rifa = Random.Range (1,11);
				if(rifa == 1 || rifa == 2){
					volumenMax = 0.8f;
				}else{
					volumenMax = 0;
				}
			}
		}
		this.audio.volume = volumenMax * PlayerPrefs.GetFloat("FXVolumen",1f);
	}
	// Update is called once per frame
	void Update () {

	}
}
