/*
 * Draws the in-game HUD with immediate-mode GUI: score digits, the sugar-rush meter, the child's
 * face for health, and a pause menu. Each frame, Update splits SecondScene.score into four digit
 * indices. It starts a sugar rush when the static sugarRush counter reaches 10, flags a loss when
 * ChildrenController.hp reaches 0, and pauses by setting Time.timeScale to 0. Other scripts read
 * and write the static isPaused, sugarRush and isSugarRush fields.
 */
using UnityEngine;

public class CandyGameGUI : MonoBehaviour {

		public Texture2D candies;
		public Texture2D candyMultiplier;
		private Texture2D[] sugarRushArray;
		public GUIStyle pauseButtonGUIStyle;
		public GUIStyle leftGUIStyle;
		public GUIStyle rightGUIStyle;
		
		public Texture2D pauseMenu;
		public Texture2D pauseBackgroud;
		float widthPor, heightPor;
		float ScreenH,ScreenW;


		public GameObject gameOver;

		public bool isLost;
		public static bool isPaused;
		public static int  sugarRush;


		private string str;
		private char[] scoreArray;
		private int number1, number2, number3, number4;
		int candyScore, tutorialCount;
		Texture2D[] numberTextureArray;

		private Texture2D pinataSticker;
		private Texture2D faceNormal;
		private Texture2D faceFucked;

		public static bool isSugarRush;

		/// <summary>
		/// The score is stored under "Player Score" before ScoreScene loads, so the score screen
		/// can read it back from PlayerPrefs.
		/// </summary>
		public void ChangeScene(){
				PlayerPrefs.SetInt("Player Score", candyScore);
				Application.LoadLevel ("ScoreScene");
				SceneTransition.isGUIEnable = true;
		}
		
		// Use this for initialization
		void Start () {
				// Start resets the shared static state (hp to 1, the sugar meter, the rush and the
				// pause flag) because static fields keep their values across scene loads.
				ChildrenController.hp = 1;
				// The eleven meter frames, index 0 to 10, match the range OnGUI clamps sugarRush
				// to.
				sugarRushArray = new Texture2D[11]{Resources.Load("GUI/SugarRush_00")as Texture2D,
										Resources.Load("GUI/SugarRush_01")as Texture2D,
										Resources.Load("GUI/SugarRush_02")as Texture2D,
										Resources.Load("GUI/SugarRush_03")as Texture2D,
										Resources.Load("GUI/SugarRush_04")as Texture2D,
										Resources.Load("GUI/SugarRush_05")as Texture2D,
										Resources.Load("GUI/SugarRush_06")as Texture2D,
										Resources.Load("GUI/SugarRush_07")as Texture2D,
										Resources.Load("GUI/SugarRush_08")as Texture2D,
										Resources.Load("GUI/SugarRush_09")as Texture2D,
										Resources.Load("GUI/SugarRush_10")as Texture2D
			};
				// The game-over object starts fully transparent.
				gameOver.renderer.material.color = new Color(1,1,1,0);

				sugarRush = 0;
				isSugarRush = false;
		scoreArray = new char[4]{'0','0','0','0'};
		
		// "children" returns 0 when unset, so the girl faces are used unless a nonzero value was
		// saved.
		if(PlayerPrefs.GetInt("children") == 0)
		{
				faceNormal = Resources.Load("GUI/Face_Girl")as Texture2D;
				faceFucked = Resources.Load("GUI/Face_Girl_Hit")as Texture2D;
		}else{
				faceNormal = Resources.Load("GUI/Face_Boy")as Texture2D;
				faceFucked = Resources.Load("GUI/Face_Boy_Hit")as Texture2D;
		}

		numberTextureArray = new Texture2D[10] {	Resources.Load("GUI/Numbers_0")as Texture2D,
				Resources.Load("GUI/Numbers_1")as Texture2D,
				Resources.Load("GUI/Numbers_2")as Texture2D,
				Resources.Load("GUI/Numbers_3")as Texture2D,
				Resources.Load("GUI/Numbers_4")as Texture2D,
				Resources.Load("GUI/Numbers_5")as Texture2D,
				Resources.Load("GUI/Numbers_6")as Texture2D,
				Resources.Load("GUI/Numbers_7")as Texture2D,
				Resources.Load("GUI/Numbers_8")as Texture2D,
				Resources.Load("GUI/Numbers_9")as Texture2D
		};


				
		number4 = number3 = number2 = number1 = 0;

				

		ScreenH = Screen.height;
		ScreenW = Screen.width;
		
		// All GUI rects are laid out for a 640 by 960 screen and scaled by these ratios; at 1280
		// by 1920 both ratios are 2.
		heightPor = ScreenH / 960;
		widthPor = ScreenW / 640;
		
		candyScore = 0;
		
		
		isPaused = false;
		isLost = false;

				
				}
		
		void OnGUI()
		{
				if (SceneTransition.isGUIEnable && SecondScene.isStartGame) {
						// Most icon sizes scale both sides by widthPor, which keeps them square on
						// other aspect ratios.
						if (GUI.Button (new Rect (550 * widthPor, -17 * heightPor, 128 * widthPor, 128 * widthPor), string.Empty, pauseButtonGUIStyle)) {
										if(isPaused){
											isPaused = false;
										}else{
											isPaused = true;
										}
								
						}
						// Digits are drawn left to right from x 130 in 45-unit steps, and number4
						// is always the ones digit. A score of 57 draws number3 = 5, then number4
						// = 7.
						if(candyScore <= 9){
						GUI.DrawTexture (new Rect (130 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number4]);									
						}else if(candyScore <= 99)
						{
						GUI.DrawTexture (new Rect (130 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number3]);
						GUI.DrawTexture (new Rect (175 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number4]);									
						}else if(candyScore <= 999){
						GUI.DrawTexture (new Rect (130 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number2]);
						GUI.DrawTexture (new Rect (175 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number3]);
						GUI.DrawTexture (new Rect (220 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number4]);									
						} else {
						GUI.DrawTexture (new Rect (130 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number1]);
						GUI.DrawTexture (new Rect (175 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number2]);
						GUI.DrawTexture (new Rect (220 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number3]);
						GUI.DrawTexture (new Rect (265 * widthPor, 45 * heightPor, 64 * widthPor, 64 * widthPor), numberTextureArray[number4]);
						}

						
						GUI.DrawTexture (new Rect (10 * widthPor, 10 * heightPor, candies.width * widthPor, candies.height * widthPor), candies);
						GUI.DrawTexture (new Rect (100 * widthPor, 60 * heightPor, candyMultiplier.width * widthPor, candyMultiplier.height * widthPor), candyMultiplier);

						// This clamp keeps the sugarRushArray index within 0 to 10 whatever other
						// scripts did to the counter.
						if(sugarRush > 10)
							sugarRush = 10;
						if(sugarRush < 0)
							sugarRush = 0;

						if(isSugarRush){
							GUI.DrawTexture (new Rect (335 * widthPor, 20 * heightPor, 110 * widthPor, 110 * widthPor), sugarRushArray[10]);	
						}else{
							GUI.DrawTexture (new Rect (335 * widthPor, 20 * heightPor, 110 * widthPor, 110 * widthPor), sugarRushArray[sugarRush]);
						}

						// Any hp other than 1 shows the hit face at half opacity, then restores
						// GUI.color so later draws are opaque.
						if(ChildrenController.hp == 1){
							GUI.color = new Color(1,1,1,1);

							GUI.DrawTexture (new Rect (450 * widthPor, 30 * heightPor, 90 * widthPor, 90 * widthPor), faceNormal);
						}
						else{
							GUI.color = new Color(1,1,1,0.5f);
							GUI.DrawTexture (new Rect (450 * widthPor, 30 * heightPor, 90 * widthPor, 90 * widthPor), faceFucked);
							GUI.color = new Color(1,1,1,1);
						}

						
				

						if(isPaused){
							GUI.DrawTexture(new Rect (0 * widthPor, 0 * heightPor, 640 * widthPor, 960 * heightPor), pauseBackgroud);


							// Exit clears the pause and sets SceneTransition.changeScene, leaving
							// the scene change to whatever reads that flag.
							if(GUI.Button(new Rect (250 * widthPor, (ScreenH + 150*widthPor) / 2, 140 * widthPor, 70 * heightPor), "Exit")){
								isPaused = false;
								SceneTransition.changeScene = true;
							}
							if(GUI.Button(new Rect (200 * widthPor, (ScreenH - 130*widthPor) / 2, 250 * widthPor, 90 * heightPor),"Resume")){
								isPaused = false;

							}
							// The pause panel is drawn after the buttons, so it is painted over
							// them in this frame.
							GUI.DrawTexture(new Rect (64 * widthPor, (ScreenH - 512*widthPor) / 2, 512 * widthPor,512 * widthPor), pauseMenu);

						}
				}

		}
		
		// Update is called once per frame
		void Update () {
		
				// On Android the Escape key, which is the back button, toggles pause.
				if(Application.platform == RuntimePlatform.Android){
						if(Input.GetKeyDown(KeyCode.Escape))
							if(isPaused){
								isPaused = false;
							}else{
								isPaused = true;
							}
				}

				// Reaching 10 starts a rush. During the rush the counter is held at 0, so the
				// meter refills from empty after the rush ends.
				if(sugarRush >= 10){
					isSugarRush = true;
				}
				if(isSugarRush){
					sugarRush = 0;
				}

				
				if(ChildrenController.hp <= 0){
						isLost = true;
				}
		// candyScore is copied from SecondScene.score each frame rather than counted here.
		candyScore = SecondScene.score;
		str = candyScore.ToString();
		scoreArray = str.ToCharArray();

						// The first two cases parse each char and the larger ones subtract '0';
						// both turn '7' into 7.
						if (candyScore <= 9) 
						{
							number4 = int.Parse(scoreArray[0].ToString());
							number3 = 0;
							number2	= 0;
							number1 = 0;
						} else if (candyScore <= 99) {
							number4 = int.Parse(scoreArray[1].ToString());
							number3 = int.Parse(scoreArray[0].ToString());
							number2	= 0;
							number1 = 0;						
						}else if (candyScore <= 999) {
							number4 = scoreArray[2] - '0';
							number3 = scoreArray[1] - '0';
							number2 = scoreArray[0] - '0';
							number1 = 0;						
						} else {
							// For 1000 to 9999 each character maps to one digit, so 2048 gives
							// number1 2, number2 0, number3 4 and number4 8.
							number4 = scoreArray[3] - '0';
							number3 = scoreArray[2] - '0';
							number2 = scoreArray[1] - '0';
							number1 = scoreArray[0] - '0';
		
				}

		
				// Pausing freezes time only after the game has started. A loss plays the game-over
				// animation if it isn't already playing and leaves timeScale alone. Otherwise
				// timeScale returns to 1 each frame.
				if (isPaused && SecondScene.isStartGame) {
						Time.timeScale = 0;
		
				}else if (isLost) {
						if (!gameOver.animation.isPlaying) {
								gameOver.animation.Play ();
						}
				}else{
						Time.timeScale = 1;
				}
		}
}
