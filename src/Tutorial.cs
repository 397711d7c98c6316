/*
 * Runs a tutorial scene as a state machine built on public static flags that other components can
 * read and set. Start resets those flags, loads the sugar rush textures and turns screen positions
 * into world anchor points. Update checks the flags each frame, swaps the instruction and example
 * textures, and spawns falling items through CandyGen. OnGUI draws whatever textures Update last
 * picked, plus a menu for choosing the input mode. The steps move from the pinata to catching
 * candy, sugar rush and clay hints, and end on the score screen, where the component disables
 * itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Step flags shared across the scene. This class resets all of them in Start; it raises only
	/// isTutorialCandy and isCandyFalling itself.
	/// </summary>
	public static bool isHit;
	public static bool isInvisible;
	public static bool isVisibleAgain;
	public static bool isTutorialPinata;
	public static bool isTutorialCandy;
	public static bool isTutorialScore;
	public static bool isLeft;
	public static bool isRight;
	public static bool isCandyCatch;
	public static bool isSugarRush;
	public static bool isSugarRushPart;
	public static bool isClayPart;
	public static bool isFirstClay;
	public static bool isTry;
	public static bool isTryClay;
	public static bool isTap;
	public static Vector3 childrenCenter;
	/// <summary>
	/// World points at the top edge of the screen, one above the centre of each of five equal
	/// columns; index 0 is the leftmost column.
	/// </summary>
	public static Vector3[] railCenter;
	public static bool isCandyFalling;
	public static int score;
	public static int sugarRush;
	/// <summary>
	/// Threshold compared against UnityEngine.Random.value in CandyGen; Wait sets it to 2.
	/// </summary>
	public static float fall;
	public Transform	centerP;
	public Texture2D	pauseBackgroud;
	public Texture2D 	faceNormal;
	public Texture2D 	faceFucked;
	public Texture2D 	gameInputMenu;
	public Texture2D 	alpha;
	private Vector3[] edges;
	public GameObject 	edgeBottom;
	private GameObject				root;
	private GameObject				pinata;
	private Texture2D				instrucciones;
	private float					screenW ;
	private float					screenH ;
	/// <summary>
	/// Scale factors from the 640x960 reference layout to the real screen; for example, a 1280x1920
	/// screen gives 2 for both.
	/// </summary>
	private float					heightPor;
	private float					widthPor;
	private Vector3 				centerPointRight;
	/// <summary>
	/// While true, OnGUI shows the input mode menu instead of the instructions; Wait turns it on.
	/// </summary>
	private bool					isGameInput;
	private Camera					cam;
	private float					div;
	private Texture2D[]				sugarRushArray;
	/// <summary>
	/// Each of these is set once the sugar rush counter reaches the next band, so Update stops
	/// picking the earlier band's text.
	/// </summary>
	private bool 					isSugarRush1;
	private bool 					isSugarRush2;
	private bool 					isSugarRush3;
	private bool 					isSugarRush4;
	/// <summary>
	/// Screen rectangle for the animated example texture (ejemInstruccion); each step moves it.
	/// </summary>
	private Rect 					ejemplo;
	private Texture2D				ejemInstruccion;
	public Texture2D limitTexture;
	/// <summary>
	/// Screen area covered by limitTexture. In touch mode it marks the quarter of the screen to
	/// tap, below the 150-unit header.
	/// </summary>
	private Rect limit;


	/// <summary>
	/// Starts the candy step. isTutorialCandy is set before the first yield, so Update's check on
	/// it starts this coroutine only once. Four seconds later the camera is reset, the pinata is
	/// removed, the input menu is shown and the Children2 prefab is spawned.
	/// </summary>
	IEnumerator Wait(){
		isTutorialCandy = true;
		instrucciones = Resources.Load("GUI/Instrucciones_5") as Texture2D;

		yield return new WaitForSeconds(4f);
		Camera.mainCamera.transform.position = new Vector3(0,1,-10);
		DestroyImmediate(pinata);
		isTutorialCandy = true;
		isGameInput = true;
		Instantiate(Resources.Load("Prefabs/Children2")); 
		fall = 2;
		score = 0;

	}
	/// <summary>
	/// Sets isTutorialScore after four seconds, which makes Update switch to the score screen.
	/// </summary>
	IEnumerator WaitScore(){
		yield return new WaitForSeconds(4f);
		isTutorialScore = true;
	}
	void Start () {
		// Frames for the sugar rush meter. OnGUI indexes this array with sugarRush, so the counter
		// has to stay between 0 and 10.
		sugarRushArray = new Texture2D[11];
		sugarRushArray[0] = Resources.Load("GUI/SugarRush_00") as Texture2D;
		sugarRushArray[1] = Resources.Load("GUI/SugarRush_01") as Texture2D;
		sugarRushArray[2] = Resources.Load("GUI/SugarRush_02") as Texture2D;
		sugarRushArray[3] = Resources.Load("GUI/SugarRush_03") as Texture2D;
		sugarRushArray[4] = Resources.Load("GUI/SugarRush_04") as Texture2D;
		sugarRushArray[5] = Resources.Load("GUI/SugarRush_05") as Texture2D;
		sugarRushArray[6] = Resources.Load("GUI/SugarRush_06") as Texture2D;
		sugarRushArray[7] = Resources.Load("GUI/SugarRush_07") as Texture2D;
		sugarRushArray[8] = Resources.Load("GUI/SugarRush_08") as Texture2D;
		sugarRushArray[9] = Resources.Load("GUI/SugarRush_09") as Texture2D;
		sugarRushArray[10] = Resources.Load("GUI/SugarRush_10") as Texture2D;
		isSugarRush1 = false;
		isSugarRush2 = false;
		isSugarRush3 = false;
		isSugarRush4 = false;
		isTry = false;
		isTryClay = false;
		isTutorialScore = false;
		isVisibleAgain = false;
		isHit = false;
		isInvisible = false;
		isTutorialPinata = false;
		isTutorialCandy = false;
		isLeft = false;
		isRight = false;
		isCandyCatch = false;
		isSugarRush = false;
		isSugarRushPart = false;
		isClayPart = false;
		isFirstClay = false;
		isTap = false;
		isCandyFalling = false;
		sugarRush = 0;
		ejemInstruccion = alpha;
		ejemplo = new Rect(screenW - 256*widthPor/2, screenH - 128*widthPor/2, 256*widthPor, 128*widthPor);
		animation.Play("Tutorial");
		cam = Camera.main.GetComponent<Camera>();
		// World point at the horizontal centre, one eighth of the way up the screen and 10 units
		// past the near clip plane.
		childrenCenter = Camera.mainCamera.ScreenToWorldPoint(new
		                                                      Vector3(Camera.mainCamera.pixelWidth/2,Camera.mainCamera.pixelHeight/8,
		                                                              Camera.mainCamera.nearClipPlane+10));
		isTutorialPinata = true;
		// The x of 2.2 screen widths puts this point well off the right edge; FixedUpdate slides
		// the pinata out until it passes it.
		centerPointRight = Camera.mainCamera.ScreenToWorldPoint(new
		                                                        Vector3(Camera.mainCamera.pixelWidth*2.2f,Camera.mainCamera.pixelHeight/2,
		                                                                Camera.mainCamera.nearClipPlane+10));
		screenW   = Screen.width;
		screenH   = Screen.height;		
		heightPor = screenH/960;
		widthPor  = screenW/640;	
		instrucciones = Resources.Load("GUI/Instrucciones_1") as Texture2D;
		root = Resources.Load("Prefabs/RootStar") as GameObject;
		pinata = Instantiate(root, centerP.position, Quaternion.identity) as GameObject;
		limit = new Rect(0,150*widthPor,Screen.width*0.25f,Screen.height);
		limitTexture = alpha;
		// Column width for the five rails; for a 640-pixel-wide camera div is 128, which puts the
		// rail centres at x 64, 192, 320, 448 and 576.
		div = cam.pixelWidth/5;
		railCenter = new Vector3[5] { cam.ScreenToWorldPoint(new Vector3((0+div/2),cam.pixelHeight,cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(0+div+div/2,cam.pixelHeight,cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(0+(div*2)+div/2,cam.pixelHeight,cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(0+(div*3)+div/2,cam.pixelHeight,cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(0+(div*4)+div/2,cam.pixelHeight,cam.nearClipPlane+10))};
		// Top-left, top-centre and top-right screen corners in world space; the distance from the
		// first to the third is the visible width.
		edges = new Vector3[3] {cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight, cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth/2, cam.pixelHeight, cam.nearClipPlane+10)),
			cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight, cam.nearClipPlane+10))};
		edges[1].y ++;
		edges[1].y = childrenCenter.y-2.7f;
		// Moves the bottom edge object by the centre offset, 2.7 units below childrenCenter, and
		// widens it by the screen's world width.
		edgeBottom.GetComponent<Transform>().Translate(edges[1]);
		edgeBottom.GetComponent<Transform>().localScale += new Vector3(Vector3.Distance(edges[0], edges[2]),0,0);
	}
	
	/// <summary>
	/// Spawns one falling item at the top of a rail. Random.value stays between 0 and 1, so while
	/// fall is 2 the Oval branch is always taken. It drops on the rail picked by
	/// ChildrenController.rail, or on a random rail 0 to 4 during the sugar rush part.
	/// </summary>
	void CandyGen(){
		if(UnityEngine.Random.value >= fall){
			Instantiate(Resources.Load("Prefabs/PinataPice4"), railCenter[ChildrenController.rail], Quaternion.identity);
		}else{
			if(!isSugarRushPart)
				Instantiate(Resources.Load("Prefabs/Oval"), railCenter[ChildrenController.rail], Quaternion.identity);
			else
				Instantiate(Resources.Load("Prefabs/Oval"), railCenter[UnityEngine.Random.Range(0,5)], Quaternion.identity);
		}
	}

	void OnGUI () {
		if(SceneTransition.isGUIEnable){
			// The menu disables CameraController while it is shown. The chosen mode is saved under
			// "Game Input", 1 for swipe and 0 for touch, and Update reads that key to choose the
			// right-hand hint.
			if(isGameInput){
				GUI.DrawTexture(new Rect(0*widthPor, 0*heightPor,640*widthPor,960*heightPor),pauseBackgroud);
				GetComponent<CameraController>().enabled = false;
				if(GUI.Button(new Rect(120*widthPor,350*heightPor,400*widthPor,150*widthPor),"SWIPE")){
					isGameInput = false;
					PlayerPrefs.SetInt("Game Input", 1);
					instrucciones = Resources.Load("GUI/Instrucciones_6") as Texture2D;
					ejemInstruccion = Resources.Load("GUI/Swipe_Left") as Texture2D;
					ejemplo = new Rect(screenW/2 - 128*widthPor*2/2, screenH/2 - 128*widthPor*2/2, 128*widthPor*2, 128*widthPor*2);
				}
				if(GUI.Button(new Rect(120*widthPor,510*heightPor,400*widthPor,150*widthPor),"TOUCH")){
					PlayerPrefs.SetInt("Game Input", 0);
					isGameInput = false;
					instrucciones = Resources.Load("GUI/Instrucciones_8") as Texture2D;
					ejemplo = new Rect(0 - 64*widthPor, 960*widthPor - 256*widthPor, 256*widthPor, 256*widthPor);
					limit = new Rect(0,150*widthPor,Screen.width*0.25f,Screen.height);
					limitTexture = Resources.Load("GUI/Barra") as Texture2D;
					ejemInstruccion = Resources.Load("GUI/Tap_Left") as Texture2D;
				}
				GUI.DrawTexture(new Rect(64*widthPor,(screenH-512*widthPor)/2,512*widthPor,512*widthPor),gameInputMenu);
			}else{
				// The limit bar is drawn first, so the header and instruction drawn after it are
				// painted on top.
				GUI.DrawTexture(limit, limitTexture);
				GUI.DrawTexture(new Rect(0, 0,640*widthPor,150*heightPor),pauseBackgroud);
				GUI.DrawTexture(new Rect(64*widthPor,10*heightPor,512*widthPor,128*widthPor),instrucciones);
				GUI.DrawTexture(ejemplo,ejemInstruccion);
				// The meter shows frame 0 once the first clay has been reached; otherwise it shows
				// the current sugar rush count.
				if(isTutorialCandy){
					if(isFirstClay){
						GUI.DrawTexture(new Rect(335*widthPor,165*heightPor,110*widthPor,110*widthPor),sugarRushArray[0]);
					}else{
						GUI.DrawTexture(new Rect(335*widthPor,165*heightPor,110*widthPor,110*widthPor),sugarRushArray[sugarRush]);
					}
					GUI.color = new Color(1f, 1f, 1f, 1f);
					GUI.DrawTexture(new Rect(450*widthPor,170*heightPor,90*widthPor,90*widthPor),faceNormal);
				}
			}
		}
	}

	/// <summary>
	/// Moves to the second instruction, with a tap example drawn near the bottom centre, and raises
	/// isTap.
	/// </summary>
	void SetIns2(){
		instrucciones = Resources.Load("GUI/Instrucciones_2") as Texture2D;
		ejemplo = new Rect(screenW/2 - 256*widthPor, screenH - 256*widthPor*2, 256*widthPor, 256*widthPor);
		ejemInstruccion = Resources.Load("GUI/Tap") as Texture2D;
		isTap = true;
	}
	/// <summary>
	/// Time.deltaTime returns the fixed step inside FixedUpdate, so the pivot moves 3 world units
	/// per second to the right after a hit.
	/// </summary>
	void FixedUpdate () {
		if(isTutorialPinata && isHit){
			if(pinata.transform.FindChild("Pivot").transform.position.x < centerPointRight.x){
				pinata.transform.FindChild("Pivot").transform.Translate(3*Time.deltaTime,0,0);
				ejemInstruccion = alpha;
			}
		}


	}

	/// <summary>
	/// The branches are checked in order and several can run in the same frame. Later assignments
	/// to instrucciones override earlier ones, so the sugar rush, clay and score checks near the
	/// end win.
	/// </summary>
	void Update () {
		if(isTutorialPinata){
			if(isInvisible){
				instrucciones = Resources.Load("GUI/Instrucciones_3") as Texture2D;
				ejemInstruccion = Resources.Load("GUI/Tilt") as Texture2D;
				ejemplo = new Rect(screenW/2 - 256*widthPor*2/2, screenH/2 - 256*widthPor*2/2, 256*widthPor*2, 256*widthPor*2);
			}
			if(isVisibleAgain){
				instrucciones = Resources.Load("GUI/Instrucciones_4") as Texture2D;
				ejemInstruccion = alpha;
			}
		}else if(isTutorialCandy && !isCandyFalling && !isSugarRushPart && !isTry){
			if(isLeft && !isRight){
				if(PlayerPrefs.GetInt("Game Input") == 1){
					instrucciones = Resources.Load("GUI/Instrucciones_7") as Texture2D;
					ejemInstruccion = Resources.Load("GUI/Swipe_Right") as Texture2D;
				}else{
					instrucciones = Resources.Load("GUI/Instrucciones_9") as Texture2D;
					ejemplo = new Rect(640*heightPor - 175*widthPor, 960*widthPor - 256*widthPor, 256*widthPor, 256*widthPor);
					limit = new Rect(Screen.width*0.75f,150*widthPor,Screen.width*0.25f,960*widthPor);
					limitTexture = Resources.Load("GUI/Barra") as Texture2D;
					ejemInstruccion = Resources.Load("GUI/Tap_Right") as Texture2D;
				}
			}else if(isLeft  && isRight){
					ejemInstruccion = alpha;
					limitTexture = alpha;
					instrucciones = Resources.Load("GUI/Instrucciones_10") as Texture2D;
					CandyGen();
					isCandyFalling = true;
			}
		}else if(!isCandyFalling && isSugarRushPart && !isSugarRush && !isClayPart){
				CandyGen ();
				isCandyFalling = true;
		}
		// Retry and clay steps each spawn one item whenever nothing is falling.
		if(isTry && !isCandyFalling){
			instrucciones = Resources.Load("GUI/Instrucciones_11") as Texture2D;
			CandyGen ();
			isCandyFalling = true;
		}else if(!isCandyFalling && isClayPart){
			CandyGen();
			isCandyFalling = true;
		}

		// After a catch with a positive score, the hint follows the count bands 0–2, 3–4, 5–6 and
		// 7–10. For example, a count of 3 shows Instrucciones_13 and sets isSugarRush1, so band
		// one's text is skipped from then on.
		if(score > 0 && isCandyCatch && !isSugarRush){
			if(sugarRush <= 2 && !isSugarRush1){
				instrucciones = Resources.Load("GUI/Instrucciones_12") as Texture2D;
			}
			if(sugarRush > 2 && sugarRush <= 4 && !isSugarRush2){
				instrucciones = Resources.Load("GUI/Instrucciones_13") as Texture2D;
				isSugarRush1 = true;
			}
			if(sugarRush > 4 && sugarRush <= 6 && !isSugarRush3){
				instrucciones = Resources.Load("GUI/Instrucciones_14") as Texture2D;
				isSugarRush2 = true;
			}
			if(sugarRush > 6 && sugarRush <= 10 && !isSugarRush4){
				instrucciones = Resources.Load("GUI/Instrucciones_15") as Texture2D;
				isSugarRush3 = true;
			}
			isTry = false;
			isSugarRushPart = true;
		}
		if(isSugarRush){
			instrucciones = Resources.Load("GUI/Instrucciones_16") as Texture2D;
		}
		// Both step flags are off only before the candy step begins; Wait sets isTutorialCandy at
		// once, so this starts it one time.
		if(!isTutorialPinata && !isTutorialCandy){
			StartCoroutine(Wait());
		}


		if(!isFirstClay && isTryClay){
			instrucciones = Resources.Load("GUI/Instrucciones_17") as Texture2D;
		}
		if(isFirstClay){
			instrucciones = Resources.Load("GUI/Instrucciones_18") as Texture2D;
			StartCoroutine(WaitScore());
		}
		// Ends the tutorial: enables the score GUI, switches from the Tutorial animation to
		// ScoreAnim, and removes the objects tagged pinata and children. It then disables this
		// component, so Update and OnGUI stop running.
		if(isTutorialScore){
			GetComponent<ScoreSceneGUI>().enabled = true;
			animation.Stop("Tutorial");
			animation.Play("ScoreAnim");
			DestroyImmediate(GameObject.FindGameObjectWithTag("pinata"));
			DestroyImmediate(GameObject.FindGameObjectWithTag("children"));
			enabled = false;
		}

	}
}
