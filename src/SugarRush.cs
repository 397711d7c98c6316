/*
 * Plays a note or a loss sound when the static playSound or lostSound flag is set, picking the
 * note from CandyGameGUI.sugarRush, or from Tutorial.sugarRush in the Tutorial scene.
 */
using UnityEngine;

public class SugarRush : MonoBehaviour {

	public AudioSource[] notes;
	public AudioSource[] lost;

	public static bool playSound;
	public static bool lostSound;
	bool	isTutorial;
	void Start () {
		if (Application.loadedLevelName == "Tutorial")
			isTutorial = true;
		playSound = false;
		lostSound = false;
	}
	
	void Update () {

		if (!isTutorial) {
			if (playSound) {
				if (!CandyGameGUI.isSugarRush) {
					if(CandyGameGUI.sugarRush > 0)
						notes[CandyGameGUI.sugarRush-1].Play();
				}
				else
					notes[10].Play();
				playSound = false;
			}
			if (lostSound) {
				// lostSound stays set until sugarRush is above zero.
				if(CandyGameGUI.sugarRush > 0) {
					lost[Random.Range(0,3)].Play();
					lostSound = false;
				}
			}
		}
		else
		{
			if(playSound)
			{
				notes[Tutorial.sugarRush-1].Play();
				playSound = false;
			}
		}
	
	
	}

}
