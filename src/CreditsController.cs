/*
 * Runs the credits scene. One view shows a logo, a credits button and two social link buttons
 * while five credit objects slide left in a loop. The other view scrolls five credit images
 * upward, on its own or by a vertical drag. OnGUI draws the view that isShowCredits selects and
 * handles the buttons; Update moves the objects, advances the scroll and tracks drags. deltaY
 * holds the committed scroll and deltaMouse the drag in progress, and both are subtracted from
 * each image's y.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {
	public GameObject[] 		creditP;
	public GUIStyle 			backButtonGUIStyle;
	public GUIStyle 			facebookGUIStyle;
	public GUIStyle 			twitterGUIStyle;
	public GUIStyle 			creditsGUIStyle;
	public Texture2D 			background;
	public Texture2D 			haikuLogo;

	private Vector3[] 			points;
	private Camera 				cam;
	private float 				time;
	private bool 				isMove;
	private float 				dist;
	private float 				heightPor;
	private float 				widthPor;
	private float 				screenW;
	private float 				screenH;
	private int 				num;
	private int 				numP;
	private bool 				isShowCredits;
	private Texture2D[] 		credits;
	private float 				deltaY;
	private bool 				isClick;
	private float 				clickValue;
	private float 				deltaMouse;
	private float 				origin;

	void Start () {
		time = 0;
		isShowCredits = false;
		isClick = false;
		screenW = Screen.width;
		screenH = Screen.height;
		// Layout uses a 640 by 960 reference; on 1280 by 1920 both factors are 2, so the back
		// button at 530, 830 lands at 1060, 1660.
		heightPor = screenH/960;
		widthPor = screenW/640;
		clickValue = 0;
		deltaMouse = 0;
		isMove = true;
		num =0;
		numP=0;
		cam = Camera.main.GetComponent<Camera>();
		points = new Vector3[6];
		// Points lie two screen widths apart, starting half a screen in at the top edge and raised
		// 8.5 units. points[0] is the stop line, and points[1] to [5] are where the five objects
		// start.
		points [0] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth/2, cam.pixelHeight, cam.nearClipPlane+4));
		points [1] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth*2.5f, cam.pixelHeight, cam.nearClipPlane+4));
		points [2] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth*4.5f, cam.pixelHeight, cam.nearClipPlane+4));
		points [3] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth*6.5f, cam.pixelHeight, cam.nearClipPlane+4));
		points [4] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth*8.5f, cam.pixelHeight, cam.nearClipPlane+4));
		points [5] = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth*10.5f, cam.pixelHeight, cam.nearClipPlane+4));
		points [0].y += 8.5f;
		points [1].y += 8.5f;
		points [2].y += 8.5f;
		points [3].y += 8.5f;
		points [4].y += 8.5f;
		points [5].y += 8.5f;
		creditP [0].transform.position = points [1];
		creditP [1].transform.position = points [2];
		creditP [2].transform.position = points [3];
		creditP [3].transform.position = points [4];
		creditP [4].transform.position = points [5];
		credits = new Texture2D[5];
		credits [0] = Resources.Load("GUI/Credits01") as Texture2D;
		credits [1] = Resources.Load("GUI/Credits02") as Texture2D;
		credits [2] = Resources.Load("GUI/Credits03") as Texture2D;
		credits [3] = Resources.Load("GUI/Credits04") as Texture2D;
		credits [4] = Resources.Load("GUI/Credits05") as Texture2D;
	}
	//===================================================//
	//=====================================================//
	void OnGUI(){
		if (SceneTransition.isGUIEnable) {
			if (isShowCredits) {
				GUI.DrawTexture (new Rect (0, 0, screenW, screenH), background);
				//=========== TEXTURAS ==============//
				GUI.DrawTexture (new Rect (0, screenW - deltaY - deltaMouse, screenW, screenW), credits [0]);
				GUI.DrawTexture (new Rect (0, screenW * 2 - deltaY - deltaMouse, screenW, screenW), credits [1]);
				GUI.DrawTexture (new Rect (0, screenW * 3 - deltaY - deltaMouse, screenW, screenW), credits [2]);
				GUI.DrawTexture (new Rect (0, screenW * 4 - deltaY - deltaMouse, screenW, screenW), credits [3]);
				GUI.DrawTexture (new Rect (0, screenW * 5 - deltaY - deltaMouse, screenW, screenW), credits [4]);

			} else {
				GUI.DrawTexture (new Rect (64 * widthPor, 10 * heightPor, 512 * widthPor, 256 * widthPor), haikuLogo);
				// Opening the credits sets deltaY to 0, so scrolling starts from the top.
				if(GUI.Button (new Rect (210 * widthPor, 800 * heightPor + 45 * heightPor, 300 * widthPor, 75 * widthPor), string.Empty, creditsGUIStyle)){
					deltaY = 0;
					isShowCredits = true;
				}
				if (GUI.Button (new Rect (0 * widthPor, 830 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, facebookGUIStyle)) {
					Application.OpenURL ("https://www.facebook.com/CyteLingames");
				}
				if (GUI.Button (new Rect (100 * widthPor, 830 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, twitterGUIStyle)) {
					Application.OpenURL("http://www.twitter.com/CyteLin");
				}

			}
			// Back leaves the scene from the logo view, but from the credits view it only returns
			// to the logo view.
			if (GUI.Button (new Rect (530 * widthPor, 830 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, backButtonGUIStyle)) {
				if (!isShowCredits) {
					SceneTransition.changeScene = true;
				}else{
					isShowCredits = false;
				}
			}
		}
	}
	//======================================================//
	//====================================================//
	void Update () {
		// On Android, the Escape key loads the main scene directly.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel ("MainScene");
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			isClick = true;
			clickValue = Input.mousePosition.y;
		}
		// Dragging up always follows the pointer. Dragging down is applied only while the first
		// image's top is at y 0.9 screen widths or less, which keeps the view from scrolling back
		// past its start.
		if (Input.GetMouseButton (0)) {
			if(Input.mousePosition.y>clickValue){
				deltaMouse = Input.mousePosition.y - clickValue; 
			}
			if(Input.mousePosition.y<clickValue && screenW-deltaY-deltaMouse<=screenW*0.9f) {
				deltaMouse = Input.mousePosition.y - clickValue; 
			}
		}
		// Releasing the button adds the drag to deltaY.
		if (Input.GetMouseButtonUp (0)) {
			isClick = false;
			deltaY = deltaY + deltaMouse;
			deltaMouse = 0;
		}
		//==================For das letras mientras se muestran los creditos========//
		if (isShowCredits ) {
			if (creditP [0].activeSelf) {
				creditP [0].gameObject.SetActive (false);
				creditP [1].gameObject.SetActive (false);
				creditP [2].gameObject.SetActive (false);
				creditP [3].gameObject.SetActive (false);
				creditP [4].gameObject.SetActive (false);
			}
			// With no press held, the view scrolls at 50 pixels per second, and past six screen
			// widths it closes and the objects reappear. At width 640 that is 3840 pixels, about
			// 77 seconds from the top.
			if (!isClick) {
				if (deltaY <= screenW * 6) {
					deltaY += Time.deltaTime * 50; 
				} else {
					isShowCredits = false;
					for (int i=0;i<5 ;i++) {
						creditP [i].gameObject.SetActive (true);
					}
				}
			}
		}
		//==========Letras en competencia===========//
		if (!isShowCredits) {
			if (!creditP [0].activeSelf) {
				creditP [0].gameObject.SetActive (true);
				creditP [1].gameObject.SetActive (true);
				creditP [2].gameObject.SetActive (true);
				creditP [3].gameObject.SetActive (true);
				creditP [4].gameObject.SetActive (true);
			}
			// The objects pause for three seconds each time the one at index num reaches the stop
			// line; num cycles through 0 to 4.
			if (!isMove) {
				time += Time.deltaTime;
				if (time >= 3) {
					time = 0; 
					isMove = true;
				}
			} else {
				creditP [0].transform.Translate (new Vector3 (-3 * Time.deltaTime, 0, 0));
				creditP [1].transform.Translate (new Vector3 (-3 * Time.deltaTime, 0, 0));
				creditP [2].transform.Translate (new Vector3 (-3 * Time.deltaTime, 0, 0));
				creditP [3].transform.Translate (new Vector3 (-3 * Time.deltaTime, 0, 0));
				creditP [4].transform.Translate (new Vector3 (-3 * Time.deltaTime, 0, 0));
				if (creditP [num].transform.position.x <= points [0].x) {
					isMove = false; 
					num += 1;
					if (num == 5) {
						num = 0;
					}
					// At a stop, an object beyond -points[2].x moves back to points[3] behind the
					// others, and numP moves on to the next object to check.
					if (creditP [numP].transform.position.x <= -points [2].x) {
						creditP [numP].transform.position = points [3]; 
						numP += 1;
						if (numP == 5) {
							numP = 0;
						}
					}
				}
			}
		}
	}
}
