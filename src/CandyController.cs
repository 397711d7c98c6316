/*
 * Moves a falling candy or pinata down every physics step, rotates candies at random rates, and
 * reacts to triggers. Touching a child scores the catch, and touching the bottom costs sugar rush
 * or marks a tutorial retry. Scores and flags go to static fields on SecondScene or Tutorial,
 * depending on whether the Tutorial scene is loaded. The object destroys itself after either
 * event.
 */
using UnityEngine;

public class CandyController : MonoBehaviour {
	
	private bool destroy;
	private Collider child;

	private int pice;
	private float rx, ry, rz;
	private int selectV;
	private bool isBottomHit;
	private bool isTutorial;

	// Use this for initialization
		void Start () {
				isBottomHit = false;
				// selectV indexes SecondScene.vel. Integer Random.Range gives 0, 1 or 2, so that
				// array needs at least three entries.
				selectV = Random.Range(0,3);
				destroy = false;
				// The integer rates from 25 to 179 pass through Deg2Rad before Rotate, so a rate
				// of 90 turns about 1.57 degrees per fixed step.
				rx = Random.Range (25, 180);
				ry = Random.Range (25, 180);
				rz = Random.Range (25, 180);

			
				if (Application.loadedLevelName == "Tutorial") {

						isTutorial = true;
				} else {
						
					SecondScene.OCAAT = false;
					
				}
				

		}

	
		void FixedUpdate () {
				if (isTutorial == false) {
						transform.Translate (0, -SecondScene.vel [selectV] * Time.deltaTime, 0);

						if (gameObject.tag != "pinata") {
								transform.Rotate (rx * Mathf.Deg2Rad, ry * Mathf.Deg2Rad, rz * Mathf.Deg2Rad);
						}
						if (isBottomHit)
								DestroyImmediate (gameObject);

				} else {
						transform.Translate (0, -6 * Time.deltaTime, 0);
						if (gameObject.tag != "pinata") {
								transform.Rotate (rx * Mathf.Deg2Rad, ry * Mathf.Deg2Rad, rz * Mathf.Deg2Rad);
						}
						if (isBottomHit)
								DestroyImmediate (gameObject);
				}
	
	}

		/// <summary>
		/// A child contact only stores the collider and sets destroy. The scoring runs in Update on
		/// the next frame, using the stored collider.
		/// </summary>
		void OnTriggerEnter(Collider other) {
				if (other.gameObject.tag == "children") {
						child = other;
						destroy = true;			
				} 
				else if (other.gameObject.tag == "Bottom") {


						if (isTutorial == false) {
								if (gameObject.tag != "pinata") {
										if (!CandyGameGUI.isSugarRush) {
												CandyGameGUI.sugarRush--;
												SugarRush.lostSound = true;
										}
								}
						} else {

								Tutorial.isCandyFalling = false;		
								if(tag != "pinata"){
										Tutorial.sugarRush--;
										Tutorial.isTry = true;
								}else{
										Tutorial.isTryClay = true;
								}
								
								// Tutorial.sugarRush is floored at 0 here, while the game's
								// counter is clamped in CandyGameGUI.
								if(Tutorial.sugarRush <= 0){
										Tutorial.sugarRush = 0;
								}

						}
						isBottomHit = true;
				}
		}

		void OnTriggerExit(Collider other) {
				if (other.gameObject.tag == "Top") {
						SecondScene.OCAAT = true; 
				}
		}
	

		// Update is called once per frame
	void Update () {

				if (destroy) {			
						// A caught candy makes the child happy and fills the sugar meter; in the
						// tutorial, reaching 10 caps the meter and starts the pinata phase. A
						// caught pinata hurts the child and, outside the tutorial, costs a life
						// unless a sugar rush absorbs the hit and ends the rush.
						if (gameObject.tag != "pinata") {
								if(isTutorial == false){
										SecondScene.score ++;
								}
								else
								{
										Tutorial.score ++;
										Tutorial.isCandyCatch = true;
										Tutorial.isCandyFalling = false;
								}
								child.GetComponent<ChildrenController> ().ChangeState (true);
								child.GetComponent<ChildrenController> ().yumm = true;
								SugarRush.playSound = true;
								if(isTutorial == false){
										if(!CandyGameGUI.isSugarRush){
												CandyGameGUI.sugarRush++;
												if(CandyGameGUI.sugarRush >= 10){
														ChildrenController.sugarRushSound.GetComponent<AudioSource> ().Play ();
												}
										}
								}else{
										Tutorial.sugarRush ++;
										if(Tutorial.sugarRush >= 10){
												Tutorial.sugarRush = 10;
												Tutorial.isClayPart = true;
												Tutorial.fall = 0;
												Tutorial.isSugarRush = true;
										}
								}
						}else 

						{
								child.GetComponent<ChildrenController> ().ChangeState (false);
								
								if(isTutorial == false){
										if(CandyGameGUI.isSugarRush){
												CandyGameGUI.isSugarRush = false;
										}else
										{
												ChildrenController.hp--;
										}
								}else
								{
										Tutorial.isFirstClay = true;
								}

						}

						DestroyImmediate (gameObject);
				} 
	}
}
