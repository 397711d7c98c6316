/*
 * Cross-fades three boss music tracks by pinata health, which Start resets to 100. Track 0 plays
 * above 50, track 1 from 50 down to 25, and track 2 below 25. Each switch enables the next source
 * and disables the previous one half a second later.
 */
using UnityEngine;
using System.Collections;

public class BossMusic : MonoBehaviour {

	public AudioSource[] bossState;
	private int[] limits;



	// Use this for initialization
	void Start () {
		bossState [0].enabled = true;
		bossState [1].enabled = false;
		bossState [2].enabled = false;
		PinataController.hp = 100;
		limits = new int[]{50,25};
	
	}

	IEnumerator Wait(bool audio){

		yield return new WaitForSeconds (0.5f);

		if (audio) {
			bossState[0].enabled = false;

		}else{

			bossState[1].enabled = false;
		}
		
	}
	// Update is called once per frame
	void Update () {
		if (PinataController.hp <= limits [0]&& PinataController.hp >= limits [1]) {
						bossState [1].enabled = true;
						StartCoroutine (Wait (true));
				}

		if (PinataController.hp < limits [1]) {
						bossState [2].enabled = true;
						StartCoroutine (Wait (false));
				}
	
	
	}

}
