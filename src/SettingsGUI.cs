/*
 * Draws the settings screen with immediate-mode GUI, laid out on a 640 by 960 reference and scaled
 * to the real screen. The main panel shows music and FX sliders saved to PlayerPrefs and a back
 * button that sets SceneTransition.changeScene. It also has buttons that open one of three
 * overlays: tutorial pages, an input choice or a reset prompt. Those buttons live only in the main
 * panel, which hides while any overlay flag is set, so at most one overlay is open at a time.
 * Update plays this object's audio when a click is released over the FX slider band.
 */
using UnityEngine;

public class SettingsGUI : MonoBehaviour {

	public GUIStyle backButtonGUIStyle;

	public GUIStyle leftGUIStyle;
	public GUIStyle rightGUIStyle;
	public GUIStyle tutorialGUIStyle;
	public GUIStyle resetGUIStyle;
	public GUIStyle gameInputGUIStyle;
	
	public GUIStyle FXBar;
	public GUIStyle musicBar;
	public GUIStyle soundBar;

	public Texture2D resetMenu;
	public Texture2D gameInputMenu;
	public Texture2D pauseBackgroud;
	public Texture2D exitTutorial;
	public Texture2D settingsTexture;
	public Texture2D FXAll;
	public Texture2D musicAll;

	float screenW;
	float screenH;

	float heightPor;
	float widthPor;

	bool isReset;
	bool isTutorial;
	bool isGameInput;

	int	tutorialCount;

	float musicVolumen;
	float FXVolumen;
	Rect FXRect;

	void Start () {
		screenW = Screen.width;
		screenH = Screen.height;
		
		// Scale factors against 640x960: on a 1280x1920 screen both are 2. Most heights also use
		// widthPor, so square elements stay square on other aspect ratios.
		heightPor = screenH / 960;
		widthPor = screenW / 640;
		musicVolumen = PlayerPrefs.GetFloat("musicVolumen", 1.0f);
		FXVolumen = PlayerPrefs.GetFloat("musicVolumen", 1.0f);
		tutorialCount = 0;
		// Kept as a field because Update tests released clicks against its vertical span.
		FXRect = new Rect(60 * widthPor, 290 * heightPor, 500 * widthPor, 128*widthPor);
	}

	void OnGUI() {
		if (!isReset & !isTutorial & !isGameInput & SceneTransition.isGUIEnable) {
			if (GUI.Button(new Rect(530 * widthPor, 830 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, backButtonGUIStyle))
				SceneTransition.changeScene = true;

			GUI.DrawTexture(new Rect(64 * widthPor, 10 * heightPor, 512 * widthPor, 128 * widthPor), settingsTexture);
			GUI.DrawTexture(new Rect(64 * widthPor, 150 * heightPor, 512 * widthPor, 128 * widthPor), musicAll);
			GUI.DrawTexture(new Rect(64 * widthPor, 260 * heightPor, 512 * widthPor, 128 * widthPor), FXAll);
			if (GUI.Button(new Rect(20 * widthPor, 450 * heightPor, 512 * widthPor, 128 * widthPor), string.Empty, tutorialGUIStyle))
				isTutorial = true;
			if (GUI.Button(new Rect(300 * widthPor, 650 * heightPor, 256 * widthPor, 128 * widthPor), string.Empty, gameInputGUIStyle))
				isGameInput = true;
			if (GUI.Button(new Rect(20 * widthPor, 800 * heightPor, 256 * widthPor, 128 * widthPor), string.Empty, resetGUIStyle))
				isReset = true;

			// Values are read back from PlayerPrefs every frame and written again after the
			// sliders, so the stored value matches what the slider shows.
			musicVolumen = PlayerPrefs.GetFloat("musicVolumen", 1.0f);
			FXVolumen = PlayerPrefs.GetFloat("FXVolumen", 1.0f);

			 musicVolumen = GUI.HorizontalSlider(new Rect(60 * widthPor, 185 * heightPor, 500 * widthPor, 128 * widthPor), musicVolumen,0,1.0f,soundBar, musicBar);
			 FXVolumen = GUI.HorizontalSlider(FXRect, FXVolumen,0,1.0f,soundBar, FXBar);

			// Thumb and padding sizes follow the screen scale. They are set after the sliders are
			// drawn, so the first frame uses the styles as assigned in the inspector.
			musicBar.fixedWidth = 128 * widthPor;
			musicBar.fixedHeight = 128 * widthPor;
			FXBar.fixedWidth = 128 * widthPor;
			FXBar.fixedHeight = 128 * widthPor;
			soundBar.padding.left = Mathf.FloorToInt(10 * widthPor);
			soundBar.padding.right = Mathf.FloorToInt(10 * widthPor);
			PlayerPrefs.SetFloat("musicVolumen", musicVolumen);
			PlayerPrefs.SetFloat("FXVolumen", FXVolumen);
		}
		if (isGameInput) {
			GUI.DrawTexture(new Rect(0 * widthPor, 0 * heightPor, 640 * widthPor, 960 * heightPor), pauseBackgroud); 
			if(GUI.Button(new Rect(493 * widthPor, (screenH - 500 * widthPor) / 2, 64 * widthPor, 64 * widthPor), "exit"))
				isGameInput = false;
	
			if(GUI.Button(new Rect(120 * widthPor, 350 * heightPor, 400 * widthPor, 150 * widthPor), "SWIPE"))
			{	
				isGameInput = false;
				// Game Input is 1 for swipe and 0 for touch.
				PlayerPrefs.SetInt("Game Input", 1);
			}
			if(GUI.Button(new Rect(120 * widthPor, 510 * heightPor, 400 * widthPor, 150 * widthPor), "TOUCH"))
			{
			
				PlayerPrefs.SetInt("Game Input", 0);
				isGameInput = false;
			}
		
			GUI.DrawTexture(new Rect(64 * widthPor, (screenH - 512*widthPor) / 2, 512 * widthPor, 512 * widthPor), gameInputMenu);
			GUI.DrawTexture(new Rect(520 * widthPor, (screenH - 500 * widthPor) / 2, 32 * widthPor, 32 * widthPor), exitTutorial);
		}
		if (isReset) {

			GUI.DrawTexture(new Rect(0 * widthPor, 0 * heightPor, 640 * widthPor, 960 * heightPor), pauseBackgroud); 

			if(GUI.Button(new Rect(220 * widthPor, 330 * heightPor, 200 * widthPor, 150 * widthPor), "YES"))
			{
				isReset = false;
				// DeleteAll clears every saved key, including both volumes, which the sliders then
				// read back as 1.
				PlayerPrefs.DeleteAll();
			}
			if(GUI.Button(new Rect(220 * widthPor, 510 * heightPor, 200 * widthPor, 150 * widthPor), "NO"))
				isReset = false;
		
		
			GUI.DrawTexture(new Rect(64 * widthPor, (screenH - 512 * widthPor) / 2, 512 * widthPor, 512 * widthPor), resetMenu);
		}
		if (isTutorial) {
			GUI.DrawTexture(new Rect(0 * widthPor, 0 * heightPor, 640 * widthPor, 960 * heightPor), pauseBackgroud); 
			if(GUI.Button(new Rect(493 * widthPor, (screenH - 500 * widthPor) / 2, 64 * widthPor, 64 * widthPor), "exit"))
				isTutorial = false;
			// tutorialCount runs from 0 to 7, so the pages loaded are GUI/Tutorial_1 to
			// GUI/Tutorial_8; the texture is loaded by name on every GUI call.
			GUI.DrawTexture(new Rect(64 * widthPor, (screenH - 512 * widthPor) / 2, 512 * widthPor, 512 * widthPor), Resources.Load("GUI/Tutorial_" + (tutorialCount + 1)) as Texture2D);
			GUI.DrawTexture(new Rect(500 * widthPor, (screenH - 500 * widthPor) / 2, exitTutorial.width * widthPor, exitTutorial.height * widthPor), exitTutorial);
			if (GUI.Button(new Rect(85 * widthPor, (screenH - 64 * widthPor) / 2, 64 * widthPor, 64 * widthPor), string.Empty, leftGUIStyle)) { 
				// The left and right arrows wrap around the eight pages.
				if(tutorialCount == 0)
					tutorialCount = 7;
				else
					tutorialCount--;
			}
			if (GUI.Button(new Rect(485 * widthPor, (screenH - 64 * widthPor) / 2, 64 * widthPor, 64 * widthPor), string.Empty, rightGUIStyle))
			{
				if(tutorialCount == 7)
					tutorialCount = 0;
				else
					tutorialCount++;
			}
				

		}
	}
	void Update () {
	if (Input.GetMouseButtonUp(0)) {
			// GUI rects measure y from the top, while mouse positions measure it from the bottom,
			// hence Screen.height minus each edge. At 640x960 FXRect spans 290 to 418, so a
			// release between y 542 and 670 plays the sound.
			if(Input.mousePosition.y < Screen.height - FXRect.yMin) {
				if(Input.mousePosition.y > Screen.height - FXRect.yMax) 
				{
					audio.volume = PlayerPrefs.GetFloat("FXVolumen", 1.0f);
					audio.Play();
				}
			}
		}
	}
}
