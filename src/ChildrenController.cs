/*
 * Drives the player character across five rails, reading swipe or tap input and switching the
 * Idle, Yumm, Hit and Debri child objects as its state changes. Start picks the voice sounds by
 * clone name and the rail layout by scene, tutorial or main game. Update runs only while the game
 * or the tutorial candy phase is active. ChangeState(true) starts the eating state and
 * ChangeState(false) the hit state; Update ends each one on a timer through stateTime and the
 * endYumm and endHit flags. After a hit, noDamage gives one second of blinking before the collider
 * is enabled again.
 */
using UnityEngine;

public class ChildrenController : MonoBehaviour {
	
	public float 										limitTime;				//Limit time to do a swipe
	public bool											hit;
	public bool											yumm;
	public bool											idle;
	public bool											endHit;
	public bool											endYumm;
	public bool											endIdle;
	public static int 									hp; 					//Children hp
	public static bool 									noDamage;				//To know if the children receive damage
	/// <summary>
	/// Current rail index, 0 to 4, starting at 2; being static, it is shared by every instance and
	/// readable through the class.
	/// </summary>
	public static int 									rail; 					//Is the children rail
	public GameObject 									particlesShine; 		//Splash Prefab
	public GameObject 									particlesSugaRush; 		//Sugar Rush particles
	public GameObject 									particlesSugaRush2; 	//Sugar Rush particles
	public GameObject 									particlesDroples1; 		//Droples Prefab
	public GameObject 									particlesDroples2; 		//Droples Prefab
	public Material 									debriMaterial;			//Debri material
	public static GameObject 							sugarRushSound; 		//Sugar Rush sound
	private GameObject[] 								hitSound; 				//Hit Effect
	private GameObject[] 								ouchSound; 				//Ouch
	private GameObject[] 								mmmSound; 				//Mmm

	private float 										initSwipe;				//Position where the swipe starts
	private float 										finalSwipe;				//Position where the swiep ends
	private float										timeSwipe;				//Time that takes to do a swipe
	private bool 										startTime;				//Start time to do a swipe
	/// <summary>
	/// In the main game it moves opposite to rail on every step, and the tutorial branch leaves it
	/// unchanged.
	/// </summary>
	private int 										railBack;				//In what rail was the children before
	private Vector3[] 									childrenRail; 			//Children rails
	private float 										initY;					//Children Intial Y 
	private float 										initZ;					//Children Intial Z
	private Vector2 									initPosBack; 			//Children back position
	private GameObject 									idleA; 					//Children with idle animation
	private GameObject 									hitA;					//Children with hit animatio
	private float										stateTime;				//Time to change state
	private string  									info;					//Info for dissoluble
	/// <summary>
	/// Pending move: 0 is left, 2 is right and 1 is none. Update sets it from input, and Move sets
	/// it back to 1 only on arriving at a rail, so one move keeps running over several frames.
	/// </summary>
	private int											swipe;					//Swipe is left or right
	private float 										damageTime;				//No time for lifes
	private bool										flash;					//Effect flash
	private float 										flashTime;				//Time for flash
	private bool										isTutorial;				//If the game is is the tutorial
	/// <summary>
	/// Screen width over a 640 reference; for example, a width of 1280 gives 2, so the 150-unit top
	/// band excluded from taps becomes 300 pixels.
	/// </summary>
	private float 										widthPor;				//width porcentage for the resolution
	private GameObject									particle1;				//Shine
	private GameObject 									particle2;				//Splash
	private GameObject 									particle3;				//Splash 2
	private GameObject 									particle4;				//SugarRush
	private int											doplet;					//Doplet soud


	//Array of debri skings
	private Texture[] 							debriTextures;
	
	void Start () {
		//Esta queriendo acceder al texto que tiene el nombre de child, pero como se crean con clon le coloca clon
		widthPor = Screen.width/640f;
		// The clone name picks the voice set; a name matching neither branch leaves ouchSound and
		// mmmSound unset.
		if (this.name == "Children1(Clone)") {
			ouchSound = GameObject.FindGameObjectsWithTag ("hiNina");
			sugarRushSound = GameObject.FindGameObjectWithTag ("sugarRush1");
			mmmSound = GameObject.FindGameObjectsWithTag ("mmmNina");
		}
		if (this.name == "Children2(Clone)") {
			ouchSound = GameObject.FindGameObjectsWithTag ("hiNino");
			sugarRushSound = GameObject.FindGameObjectWithTag ("sugarRush2");
			mmmSound = GameObject.FindGameObjectsWithTag ("mmmNino");
		}
		noDamage = false;
		damageTime = 0;
		flash=false;
		flashTime=0;
		hp = 1;
		hit = false;
		yumm = false;
		idle = true;
		timeSwipe = 0;
		stateTime = 0;
		rail = 2;
		railBack = 2;
		swipe =1;
		startTime = false;
		//=======================================================//
		if (Application.loadedLevelName == "Tutorial") {
			transform.position = Tutorial.childrenCenter; 
			isTutorial = true;
			hitSound = GameObject.FindGameObjectsWithTag ("Effects");
		}
		else {
			Tutorial.isTutorialCandy = false;
			transform.position = SecondScene.childrenCenter; 
			hitSound = GameObject.FindGameObjectsWithTag ("hitEffects");
		}
		// Y and Z are fixed here, and Move only ever changes X.
		initY = transform.position.y;
		initZ = transform.position.z;
	}
	//----------------------------
	// Move
	//--------
	private void Move(bool rigth){
		// The character slides toward the next rail at 20 units per second. It snaps onto that
		// rail when within 0.3 units, or once it has travelled the whole gap, which stops
		// overshoot at low frame rates. Going right from rail 4 or left from rail 0 jumps straight
		// to the other end. Example: with rails 2 units apart at 60 frames per second, each frame
		// moves about 0.33 units. After 5 frames 0.33 is left, so the snap comes on frame 6.
		if(!isTutorial){
			if(rigth){
				if(rail==4){
					rail = 0;
					transform.position = new Vector3(SecondScene.railCenter [rail].x, initY, initZ);
					swipe=1;
				}else{
					transform.Translate(new Vector3(20*Time.deltaTime,0,0));
					if(Vector3.Distance(transform.position,new Vector3(SecondScene.railCenter[rail+1].x, initY, initZ))<=0.3f||
					   Vector3.Distance(transform.position,new Vector3(SecondScene.railCenter[rail].x, initY, initZ))>= 
					   Vector3.Distance(new Vector3(SecondScene.railCenter[rail].x, initY, initZ),new Vector3(SecondScene.railCenter[rail+1].x, initY, initZ))){
						transform.position = new Vector3(SecondScene.railCenter [rail+1].x,initY,initZ);
						rail++;
						railBack--;
						swipe = 1;
					}
				}
			}else{
				if(rail==0){
					rail = 4;
					transform.position = new Vector3(SecondScene.railCenter [rail].x, initY, initZ);
					swipe=1;
				}else{
					transform.Translate(new Vector3(-20*Time.deltaTime,0,0));
					if(Vector3.Distance(transform.position,new Vector3(SecondScene.railCenter[rail-1].x, initY, initZ))<=0.3f||
					   Vector3.Distance(transform.position,new Vector3(SecondScene.railCenter[rail].x, initY, initZ))>= 
					   Vector3.Distance(new Vector3(SecondScene.railCenter[rail].x, initY, initZ),new Vector3(SecondScene.railCenter[rail-1].x, initY, initZ))){
						transform.position = new Vector3(SecondScene.railCenter [rail-1].x,initY,initZ);
						rail--;
						railBack++;
						swipe=1;
					}
				}
			}
		}
		//===================================================//
		//===================================================//
		//------------------Conditions for the Tutorial------------------//
		else{
			if(rigth){
				if(rail==4){
					rail = 0;
					transform.position = new Vector3(Tutorial.railCenter [rail].x, initY, initZ);
					swipe=1;
				}else{
					transform.Translate(new Vector3(20*Time.deltaTime,0,0));
					if(Vector3.Distance(transform.position,new Vector3(Tutorial.railCenter[rail+1].x, initY, initZ))<=0.3f||
					   Vector3.Distance(transform.position,new Vector3(Tutorial.railCenter[rail].x, initY, initZ))>= 
					   Vector3.Distance(new Vector3(Tutorial.railCenter[rail].x, initY, initZ),new Vector3(Tutorial.railCenter[rail+1].x, initY, initZ))){
						transform.position = new Vector3(Tutorial.railCenter [rail+1].x,initY,initZ);
						rail++;
						swipe = 1;
						// Tutorial.isRight and isLeft record that each direction has been done,
						// and Update uses them to decide which input to accept.
						Tutorial.isRight = true;
					}
				}
			}else{
				if(rail==0){
					rail = 4;
					transform.position = new Vector3(Tutorial.railCenter [rail].x, initY, initZ);
					swipe=1;
				}else{
					transform.Translate(new Vector3(-20*Time.deltaTime,0,0));
					// In the tutorial the collider is off during a left slide and comes back on
					// arrival.
					collider.enabled = false;
					if(Vector3.Distance(transform.position,new Vector3(Tutorial.railCenter[rail-1].x, initY, initZ))<=0.3f||
					   Vector3.Distance(transform.position,new Vector3(Tutorial.railCenter[rail].x, initY, initZ))>= 
					   Vector3.Distance(new Vector3(Tutorial.railCenter[rail].x, initY, initZ),new Vector3(Tutorial.railCenter[rail-1].x, initY, initZ))){
						transform.position = new Vector3(Tutorial.railCenter [rail-1].x,initY,initZ);
						rail--;
						swipe=1;
						collider.enabled = true;
						Tutorial.isLeft = true;
					}
				}
			}
		}
	}
	//===============================================================//
	GameObject spawnParticle (GameObject particles) {
		// Makes a copy of the prefab and activates it and each child, counting children on the
		// prefab, so the copy must have the same hierarchy. The two juice names get a lower
		// default position, but every caller in ChangeState sets the position again afterwards.
		GameObject particle;		
		particle = (GameObject)Instantiate (particles);
		particle.SetActive (true);
		for (int i = 0; i< particles.transform.childCount; i++) {
			particle.transform.GetChild (i).gameObject.SetActive (true);
		}
		if (particles.name == "juices 2" || particles.name == "Juices 3") {
			particle.transform.position = new Vector3 (0, -1.1f, -2f);
			Debug.Log ("Aqui");
		} else {
			particle.transform.position = new Vector3 (0, 1.5f, -2f);
		}
		return particle;
	}
	//============================ CHANGES ANIMATIONS AND APPLIES ONE TIME DAMAGES ========================//
	public void ChangeState(bool a){
		// True plays eating effects (outside the tutorial) and a voice, then shows Yumm and
		// restarts stateTime. False plays hit sounds, turns off the collider so no more hits land,
		// and shows Hit and Debri. Update ends either state.
		if(a){
			if(!isTutorial){
				if(!CandyGameGUI.isSugarRush){
					// A sugar rush value of 9 or more spawns two rush effects, the second placed
					// at x 1, y 5.8; a value from 0 to 8 spawns the shine. Both are skipped while
					// a rush is already running.
					if(CandyGameGUI.sugarRush>=9){
						particle1 = spawnParticle(particlesSugaRush);
						particle4 = spawnParticle(particlesSugaRush2);
						particle4.transform.position = new Vector3(1,5.8f,transform.position.z);
					}else if(CandyGameGUI.sugarRush>=0){
						particle1 = spawnParticle(particlesShine);
					}
					particle1.transform.position = transform.position;
				}
				particle2 = spawnParticle(particlesDroples1);
				particle2.transform.position = transform.position;
				particle3 = spawnParticle (particlesDroples2);
				particle3.transform.position = transform.position;
			}
			// Random.Range with int bounds leaves out the upper bound, so this picks from indices
			// 0 to 3, and the hit sounds from 0 to 2.
			mmmSound [Random.Range (0,4)].GetComponent<AudioSource> ().Play();
			transform.FindChild("Idle").gameObject.SetActive(true);
			transform.FindChild("Yumm").gameObject.SetActive(false);
			transform.FindChild("Idle").gameObject.SetActive(false);
			transform.FindChild("Yumm").gameObject.SetActive(true);
			transform.FindChild ("Debri").gameObject.SetActive(false);
			transform.FindChild("Hit").gameObject.SetActive(false);
			yumm=true;
			idle=false;
			stateTime=0;
		}
		else{
			hitSound [Random.Range (0,3)].GetComponent<AudioSource> ().Play();
			ouchSound [Random.Range (0,3)].GetComponent<AudioSource> ().Play();
			collider.enabled = false;
			transform.FindChild("Idle").gameObject.SetActive(false);
			transform.FindChild("Yumm").gameObject.SetActive(false);
			transform.FindChild("Hit").gameObject.SetActive(true);
			transform.FindChild ("Debri").gameObject.SetActive(true);
			hit=true;
			idle=false;
		}
	} 
	//=====================================================================//
	//========================== UPDATE ================================//
	void Update () {
		if(SecondScene.isStartGame || Tutorial.isTutorialCandy){
			// The grace period lasts one second; flash flips every 0.05 s, about 20 flips, and the
			// collider is enabled again when it ends.
			if(noDamage){
				damageTime += Time.deltaTime; //Time recived damage
				flashTime += Time.deltaTime; //Time to change aniamtion
				if(flashTime>=0.05f)         //Tiem to desapear and appear animation		
				{
					flashTime = 0;
					flash = !flash;
				}
				if(damageTime>=1)
				{
					noDamage = false;
					damageTime = 0;
					flashTime = 0;
					flash = false;
					collider.enabled = true;
				}
			}
			//------------------SWIPE MOVEMENT----------------//
			if(PlayerPrefs.GetInt ("Game Input") == 1){
				if(startTime){
					timeSwipe += Time.deltaTime;
					if(timeSwipe>=limitTime){
						timeSwipe = 0;
						startTime = false;
					}
				}
				if(Input.GetMouseButtonDown(0)){
					initSwipe = Input.mousePosition.x;
					startTime = true;
					timeSwipe = 0;
				}
				// A horizontal drag of more than 15 pixels sets the direction only if timeSwipe is
				// non-zero, that is, within limitTime of the press. For example, a 40-pixel drag
				// to the right before the timer runs out sets swipe to 2, while one finished later
				// sets nothing.
				if(idle||yumm){
					finalSwipe = Input.mousePosition.x;
					if(finalSwipe>initSwipe+15||finalSwipe<initSwipe-15){
						startTime = false;
						if(timeSwipe!=0){
							if(finalSwipe>initSwipe){
								swipe = 2;
							}else if(finalSwipe<initSwipe){
								swipe = 0;
							}
						}
						timeSwipe = 0;
					}
				}
			}
			//--------------------TOUCH MOVEMENT-----------------// 
			else if (idle || yumm) {
				// Taps in the right quarter move right and taps in the left quarter move left.
				// Taps in a 150*widthPor band at the top are ignored, since mouse y counts up from
				// the bottom.
				if(Input.GetMouseButtonDown(0)){
					if(Input.mousePosition.x>Screen.width*0.75f){
						if(Input.mousePosition.y<Screen.height-150*widthPor){
							swipe = 2;
						}
					}
				}
				if(Input.GetMouseButtonDown(0)){
					if(Input.mousePosition.x<=Screen.width*0.25f){
						if(Input.mousePosition.y<Screen.height-150*widthPor){
							swipe = 0;
						}
					}
				}
			}
			//-----------------CONDITIONS--------------//
			if(isTutorial){
				// In the tutorial the first move must be left, then only right is accepted; once
				// right has been done, both directions work.
				if(!Tutorial.isLeft && !Tutorial.isRight){
					if(swipe==0){
						Move(false);
					}
				}else if(Tutorial.isLeft && !Tutorial.isRight){
					if(swipe==2){
						Move(true);
					}
				}else{
					if(swipe==0){
						Move(false);
					}
					if(swipe==2){
						Move(true);
					}
				}
			}else{
				if(swipe==0){
					Move(false);
				}
				if(swipe==2){
					Move(true);
				}
			}
			//---------------/
			if(yumm){
				stateTime += Time.deltaTime;
				if(stateTime>=1){
					stateTime = 0;
					endYumm = true;
				}
			}else if(hit){
				stateTime += Time.deltaTime;
				if(stateTime>=2){
					stateTime = 0;
					endHit = true;
				}
			}
			// Releasing the button cancels a swipe in progress.
			if(Input.GetMouseButtonUp(0)){
				startTime = false;
				timeSwipe = 0;
			}
			//=============CHANGE ANIMATIONS==================//
			if(idle && noDamage){
				// While idle during the grace period, Idle is hidden and shown as flash flips,
				// which makes the blink.
				if(flash){
					transform.FindChild("Idle").gameObject.SetActive(false);
				}else{
					transform.FindChild("Idle").gameObject.SetActive(true);
				}
			}
			if(idle && !noDamage){
				transform.FindChild("Yumm").gameObject.SetActive(false);
				transform.FindChild("Hit").gameObject.SetActive(false);
				transform.FindChild ("Debri").gameObject.SetActive(false);
				transform.FindChild("Idle").gameObject.SetActive(true);
			}
			if(yumm){
				// A hit during yumm switches straight to the hit visuals, and with yumm now false,
				// later frames take the hit branch.
				if(hit){
					stateTime=0;
					transform.FindChild("Yumm").gameObject.SetActive(false);
					transform.FindChild("Hit").gameObject.SetActive(true);
					transform.FindChild ("Debri").gameObject.SetActive(true);
					transform.FindChild("Idle").gameObject.SetActive(false);
					yumm=false;
					endYumm=true;
				}else if(endYumm){
					transform.FindChild("Yumm").gameObject.SetActive(false);
					transform.FindChild("Hit").gameObject.SetActive(false);
					transform.FindChild("Debri").gameObject.SetActive(false);
					transform.FindChild("Idle").gameObject.SetActive(true);
					yumm=false;
					endYumm=false;
					idle=true;
				}
			}else if(hit){
				yumm=false;
				idle=false;
				// When the hit ends the character goes back to idle and starts the one-second
				// grace period; the collider stays off until that period ends.
				if(endHit){
					transform.FindChild("Yumm").gameObject.SetActive(false);
					transform.FindChild("Hit").gameObject.SetActive(false);
					transform.FindChild("Debri").gameObject.SetActive(false);
					transform.FindChild("Idle").gameObject.SetActive(true);
					noDamage = true;
					hit=false;
					endHit=false;
					yumm=false;
					endYumm=false;
					idle=true;
				}
			}
		}
		else{
			transform.FindChild("Yumm").gameObject.SetActive(false);
			transform.FindChild("Hit").gameObject.SetActive(false);
			transform.FindChild ("Debri").gameObject.SetActive(false);
			transform.FindChild("Idle").gameObject.SetActive(false);
		}
	}
}
