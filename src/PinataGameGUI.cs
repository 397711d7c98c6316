/*
 * Runs the timed pinata round's HUD and state. Start picks the pinata prefab and sticker from the
 * saved currentP choice and spawns it at centerP. Update turns elapsed scaled time into a
 * countdown and handles pause, loss and win. OnGUI draws the timer, life bar, sticker and the
 * pause or time-up menus. The two share isPaused, isLost, isWin and timeUpFinished, and read
 * static state written elsewhere (SceneTransition.isGUIEnable, PinataController.hp). OnGUI draws
 * nothing until isGameStart turns true, three seconds after Update first sees the scene GUI
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class PinataGameGUI : MonoBehaviour {
	/// <summary>
	/// Static and public; Start clears it and the Wait coroutine sets it.
	/// </summary>
	public static bool isGameStart;	
	public Transform centerP;			
	public Texture2D woodBar;
	public GUIStyle pauseButtonGUIStyle;				
	public GUIStyle leftGUIStyle;		
	public GUIStyle rightGUIStyle;		
	public Texture2D pauseMenu, timeUpMenu, pauseBackgroud;
	public GameObject timeUp, victory;
	public static bool isLost;
	
	/// <summary>
	/// Countdown value captured on the first frame of a win, used for the saved multiplier.
	/// </summary>
	private int winTime;
	private GameObject root;
	/// <summary>
	/// Scale factors from a 640 by 960 reference layout to the real screen, plus the screen size
	/// read once in Start.
	/// </summary>
	private float widthPor, heightPor, ScreenH, ScreenW;
	public bool isPaused, timeUpFinished, isWin;
	/// <summary>
	/// Seconds left as shown on the HUD; reaching 0 triggers the loss.
	/// </summary>
	private int time;
	private float startTime, completeTime;
	private int leftNumber, rightNumber;
	private Texture2D[] numberTextureArray;
	private Texture2D pinataSticker, lifeBarPinata;
	/// <summary>
	/// Descending hp thresholds that pick one of the 21 life bar textures.
	/// </summary>
	private int[] restLife;

	void Awake() {
		// Taken in Awake so the countdown is measured from scene load.
		startTime = Time.time;
	}

	/// <summary>
	/// Shows the time-up menu in OnGUI and makes Update hold timeScale at 0.
	/// </summary>
	public void changeGameStatus() {
		timeUpFinished = true;
	}

	// Use this for initialization
	void Start () 
	{
		// Removes any object tagged audio before the round starts.
		if(GameObject.FindGameObjectWithTag("audio")) {
			DestroyImmediate(GameObject.FindGameObjectWithTag("audio"));
		}
		restLife = new int[]{100, 94, 88, 82, 78, 74, 68, 64, 58, 54, 50, 44, 40, 34, 30, 26, 20, 16, 10, 6, 2};
		isGameStart = false;
		winTime = 0;
		// Alpha 0 makes the time-up and victory objects invisible at start.
		timeUp.renderer.material.color = new Color(1, 1, 1, 0);
		victory.renderer.material.color = new Color(1, 1, 1, 0);
		// Index equals digit, so numberTextureArray[d] draws digit d.
		numberTextureArray = new Texture2D[]{Resources.Load("GUI/Numbers_0") as Texture2D,
					Resources.Load("GUI/Numbers_1") as Texture2D, 
					Resources.Load("GUI/Numbers_2") as Texture2D, 
					Resources.Load("GUI/Numbers_3") as Texture2D, 
					Resources.Load("GUI/Numbers_4") as Texture2D, 
					Resources.Load("GUI/Numbers_5") as Texture2D, 
					Resources.Load("GUI/Numbers_6") as Texture2D, 
					Resources.Load("GUI/Numbers_7") as Texture2D, 
					Resources.Load("GUI/Numbers_8") as Texture2D, 
					Resources.Load("GUI/Numbers_9") as Texture2D};
	
		time = 60;
		ScreenH = Screen.height;
		ScreenW = Screen.width;

		// Example: a 1280 by 1920 screen gives widthPor and heightPor of 2; many rects use
		// widthPor for heights too, so square art keeps its shape.
		heightPor = ScreenH / 960f;
		widthPor = ScreenW / 640f;
		
		isPaused = false;
		isLost = false;
		timeUpFinished = false;
		isWin = false;

		// The saved pinata choice, defaulting to 1, picks both the spawned prefab and the HUD
		// sticker.
		switch(PlayerPrefs.GetInt("currentP", 1)) {
			case 0:
				root = Resources.Load("Prefabs/RootStar") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Star") as Texture2D;
				break;
			case 1:
				root = Resources.Load("Prefabs/RootDonkey") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Donkey") as Texture2D;
				break;
			case 2:
				root = Resources.Load("Prefabs/RootClowny") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Clown") as Texture2D;
				break;
			case 3:
				root = Resources.Load("Prefabs/RootLuchador") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Luchador") as Texture2D;
				break;
			case 4:
				root = Resources.Load("Prefabs/RootFayer") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Fayer") as Texture2D;
				break;
			case 5:
				root = Resources.Load("Prefabs/RootJosue") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Josue") as Texture2D;
				break;
			case 6:
				root = Resources.Load("Prefabs/RootJP") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Jp") as Texture2D;
				break;
			case 7:
				root = Resources.Load("Prefabs/RootRob") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Rob") as Texture2D;
				break;
			case 8:
				root = Resources.Load("Prefabs/RootAndross") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Andross") as Texture2D;
				break;
			case 9:
				root = Resources.Load("Prefabs/RootDrMono") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_DrMono") as Texture2D;
				break;
			case 10:
				root = Resources.Load("Prefabs/RootKoku") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_Koku") as Texture2D;
				break;
			case 11:
				root = Resources.Load("Prefabs/RootHighScore") as GameObject;
				pinataSticker = Resources.Load("GUI/Sticker_HighScore") as Texture2D;
				break;
		}

		Instantiate(root,
					centerP.position,
					Quaternion.identity);
	}
	
	void OnGUI () {
		if(isGameStart && SceneTransition.isGUIEnable && !isWin){
			// Toggles pause; Update then sets timeScale to 0 while isPaused holds.
			if(GUI.Button(new Rect(550f*widthPor, -17f*heightPor, 128f*widthPor, 128f*widthPor), "", pauseButtonGUIStyle)) {			
				if(isPaused) {
					isPaused = false;
				} else {
					isPaused = true;
				}  
			}

			// Splits time into tens and units; for 53, leftNumber is 5 and rightNumber is 3.
			leftNumber = Mathf.FloorToInt(time/10);
			rightNumber = time - Mathf.FloorToInt(time/10)*10;

			// Once isLost is set, Update stops recomputing time, so it stays at 0.
			if(time == 0)
				isLost = true;

			GUI.DrawTexture(new Rect(20f*widthPor, 20f*heightPor, woodBar.width*widthPor, woodBar.height*widthPor), woodBar);

			// The first threshold hp meets from the top picks the bar: for hp 60 the checks fail
			// down to 64 and pass at 58, giving Bar_009. Below 2 the previous texture stays. The
			// texture is loaded again on each OnGUI call.
			if(PinataController.hp == restLife[0]) {
				lifeBarPinata = Resources.Load("GUI/Bar_001") as Texture2D;
			} else if(PinataController.hp >= restLife[1]) {
				lifeBarPinata = Resources.Load("GUI/Bar_002") as Texture2D;
			} else if(PinataController.hp >= restLife[2]) {
				lifeBarPinata = Resources.Load("GUI/Bar_003") as Texture2D;
			} else if(PinataController.hp >= restLife[3]) {
				lifeBarPinata = Resources.Load("GUI/Bar_004") as Texture2D;
			} else if(PinataController.hp >= restLife[4]) {
				lifeBarPinata = Resources.Load("GUI/Bar_005") as Texture2D;
			} else if(PinataController.hp >= restLife[5]) {
				lifeBarPinata = Resources.Load("GUI/Bar_006") as Texture2D;
			} else if(PinataController.hp >= restLife[6]) {
				lifeBarPinata = Resources.Load("GUI/Bar_007") as Texture2D;
			} else if(PinataController.hp >= restLife[7]) {
				lifeBarPinata = Resources.Load("GUI/Bar_008") as Texture2D;
			} else if(PinataController.hp >= restLife[8]) {
				lifeBarPinata = Resources.Load("GUI/Bar_009") as Texture2D;
			} else if(PinataController.hp >= restLife[9]) {
				lifeBarPinata = Resources.Load("GUI/Bar_010") as Texture2D;
			} else if(PinataController.hp >= restLife[10]) {
				lifeBarPinata = Resources.Load("GUI/Bar_011") as Texture2D;
			} else if(PinataController.hp >= restLife[11]) {
				lifeBarPinata = Resources.Load("GUI/Bar_012") as Texture2D;
			} else if(PinataController.hp >= restLife[12]) {
				lifeBarPinata = Resources.Load("GUI/Bar_013") as Texture2D;
			} else if(PinataController.hp >= restLife[13]) {
				lifeBarPinata = Resources.Load("GUI/Bar_014") as Texture2D;
			} else if(PinataController.hp >= restLife[14]) {
				lifeBarPinata = Resources.Load("GUI/Bar_015") as Texture2D;
			} else if(PinataController.hp >= restLife[15]) {
				lifeBarPinata = Resources.Load("GUI/Bar_016") as Texture2D;
			} else if(PinataController.hp >= restLife[16]) {
				lifeBarPinata = Resources.Load("GUI/Bar_017") as Texture2D;
			} else if(PinataController.hp >= restLife[17]) {
				lifeBarPinata = Resources.Load("GUI/Bar_018") as Texture2D;
			} else if(PinataController.hp >= restLife[18]) {
				lifeBarPinata = Resources.Load("GUI/Bar_019") as Texture2D;
			} else if(PinataController.hp >= restLife[19]) {
				lifeBarPinata = Resources.Load("GUI/Bar_020") as Texture2D;
			} else if(PinataController.hp >= restLife[20]) {
				lifeBarPinata = Resources.Load("GUI/Bar_021") as Texture2D;
			}

			// Drawn in the same rect as woodBar, on top of it.
			GUI.DrawTexture(new Rect(20f*widthPor, 20f*heightPor, woodBar.width*widthPor, woodBar.height*widthPor), lifeBarPinata);

			// Setting isWin stops all drawing here on later calls, so the victory animation is
			// started once.
			if(PinataController.hp <= 0) {
				isWin = true;
				victory.animation.Play();
			}

			GUI.DrawTexture(new Rect(35f*widthPor, 55f*heightPor, 51.2f*widthPor, 51.2f*widthPor),
							numberTextureArray[leftNumber]);

			GUI.DrawTexture(new Rect(70f*widthPor, 55f*heightPor, 51.2f*widthPor, 51.2f*widthPor),
							numberTextureArray[rightNumber]);

			GUI.DrawTexture(new Rect(120f*widthPor, 20f*heightPor, pinataSticker.width*widthPor, pinataSticker.height*widthPor), pinataSticker);

			if (isPaused) {
				// The backdrop covers the full 640 by 960 reference area.
				GUI.DrawTexture(new Rect(0f*widthPor, 0f*heightPor, 640f*widthPor, 960f*heightPor), pauseBackgroud);

				if(GUI.Button(new Rect(250f*widthPor, (ScreenH+150f*widthPor) / 2, 140f*widthPor, 70f*heightPor), "Exit")) {
					// Clearing isPaused lets Update restore timeScale 1, so the transition
					// SceneTransition plays after changeScene can run.
					isPaused = false;
					SceneTransition.changeScene = true;
				}

				if(GUI.Button(new Rect(200f*widthPor, (ScreenH-130f*widthPor) / 2, 250f*widthPor, 90f*heightPor), "Resume")) {
					isPaused = false;
				}

				// Vertically centres the scaled 512 unit square menu: (ScreenH - 512*widthPor) /
				// 2.
				GUI.DrawTexture(new Rect(64f*widthPor, (ScreenH-512f*widthPor) / 2, 512*widthPor, 512*widthPor),
								pauseMenu);
			}

			// Set by changeGameStatus; Exit and Retry here load scenes directly instead of going
			// through SceneTransition.
			if (timeUpFinished) {
				GUI.DrawTexture(new Rect(0f*widthPor, 0f*heightPor, 640f*widthPor, 960f*heightPor), pauseBackgroud);

				if(GUI.Button(new Rect(250f*widthPor, (ScreenH+150f*widthPor) / 2, 140f*widthPor, 70f*heightPor), "Exit")) {
					isLost = false;
					timeUpFinished = false;
					startTime = Time.time;
					Application.LoadLevel("MainScene");
				}

				if(GUI.Button(new Rect(200f*widthPor, (ScreenH-130f*widthPor) / 2, 250f*widthPor, 90f*heightPor), "Retry")) {
					startTime = Time.time;
					timeUpFinished = false;
					isLost = false;
					time = 60;
					Application.LoadLevel("MainGame");
				}

				GUI.DrawTexture(new Rect(64f*widthPor, (ScreenH-512f*widthPor) / 2, 512*widthPor, 512*widthPor),
								timeUpMenu);
			}
		}
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so a zero timeScale delays the start.
	/// </summary>
	IEnumerator Wait() {
		yield return new WaitForSeconds(3f);
		isGameStart = true;
	}
	// Update is called once per frame
	void Update () {
		// Starts another Wait on each frame until one of them sets isGameStart.
		if (SceneTransition.isGUIEnable && !isGameStart) {
			StartCoroutine(Wait());
		}

		if(Input.GetKeyDown(KeyCode.A)) {
			// Pressing A sets the shared pinata hp to 1 on any platform.
			PinataController.hp = 1;
		}
		
		// On Android the back key also toggles pause, except after the loss.
		if(Application.platform == RuntimePlatform.Android) {
			if(Input.GetKeyDown(KeyCode.Escape) && !isLost) {
				if(isPaused) {								
					isPaused = false;
				} else {
					isPaused = true;
				}  
			}
		}	

		// A zero timeScale also stops Time.time, so paused time does not count down.
		if((isPaused || timeUpFinished) && SceneTransition.isGUIEnable) {
			Time.timeScale = 0;
		} else {
			// On loss the time scale is left as it was and time is no longer updated; the time-up
			// animation restarts whenever it stops.
			if (isLost) {
				if(!timeUp.animation.isPlaying) {
					timeUp.animation.Play();
				}
			} else {
				Time.timeScale = 1;
				completeTime = Time.time - startTime;
				// 63 minus whole elapsed seconds: after 10.4 seconds, time is 53.
				time = 63 - (int)Mathf.Floor(completeTime);
			}
		}

		if (isWin) {
			// Captures the countdown on the first win frame.
			if (winTime == 0) {
				winTime = time;	
			}

			// Each second left above 15 adds one: winning with 40 left saves 25, and with 12 left
			// saves 0.
			if (winTime >= 15) {
				PlayerPrefs.SetInt("multiplier", winTime-15);
			} else {
				PlayerPrefs.SetInt("multiplier", 0);
			}

			// The candy game follows once the victory animation has stopped.
			if (!victory.animation.isPlaying)
				Application.LoadLevel("CandyScene");
		}
	}
}
