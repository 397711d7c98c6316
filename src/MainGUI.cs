/*
 * Runs the menu in three states. Start clears the static panel flags, unfreezes time, and spawns
 * the stored piñata's root at centerRoot along with the two kid prefabs. OnGUI then draws the bio
 * panel, the buy panel or the browsing buttons, chosen by isBio and isBuying, and browsing swaps
 * roots through Slide. Every way out sets SceneTransition.changeScene, with toCredits or
 * toSettings set first where needed, and the chosen piñata and purchases are kept in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// The main menu: browses the twelve piñata roots, opens the panel of an unlocked piñata or the buy panel of a locked one,
/// places the two kids, and leads to the credits and the settings.
/// </summary>
public class MainGUI : MonoBehaviour {

	/// <summary>
	/// These are static, so they outlive a scene load; Start clears them each time the menu opens.
	/// </summary>
	public static bool isBio, isBuying, selectC;
	public static int bioNumber;

	public Transform centerRoot, nextRoot, prevRoot;
	public GUIStyle leftGUIStyle;
	public GUIStyle rightGUIStyle;
	public GUIStyle creditsGUIStyle;
	public GUIStyle settingsGUIStyle;
	public Texture2D pauseBackgroud;
	public Texture2D buyMenu;

	// In the order of PinataController.intPinata.
	private string[] roots = new string[] { "RootStar", "RootDonkey", "RootClowny", "RootLuchador", "RootFayer", "RootJosue",
		"RootJP", "RootRob", "RootAndross", "RootDrMono", "RootKoku", "RootHighScore" };
	private GameObject root;
	private int current;
	private float widthPor, heightPor;

	// Use this for initialization
	void Start () {
		isBio = false;
		isBuying = false;
		selectC = false;
		bioNumber = 0;
		// The time-up Exit reaches this scene with the clock frozen.
		Time.timeScale = 1;
		// Layout is in a 640 by 960 frame: on a 320 by 480 screen both factors are 0.5. Square
		// buttons use widthPor for both sides so they stay square.
		widthPor = Screen.width / 640f;
		heightPor = Screen.height / 960f;
		// With no saved choice, the menu opens on index 1, RootDonkey.
		current = PlayerPrefs.GetInt("currentP", 1);
		root = Instantiate(Resources.Load("Prefabs/" + roots[current]), centerRoot.position, Quaternion.identity) as GameObject;
		// An unset children preference reads 0, which readies Carmina and idles Fidencio.
		if (PlayerPrefs.GetInt("children") == 0) {
			Instantiate(Resources.Load("Prefabs/CarminaReady"));
			Instantiate(Resources.Load("Prefabs/FidencioIdle"));
		} else {
			Instantiate(Resources.Load("Prefabs/CarminaIdle"));
			Instantiate(Resources.Load("Prefabs/FidencioReady"));
		}
	}

	// Sends the shown root out on the side opposite dir and brings the piñata dir steps along in from the other side.
	void Slide(int dir) {
		// Moving right sends the old root to prevRoot and brings the new one in from nextRoot.
		// MoveController marks a root that stops away from CenterRoot, so that RootD removes it.
		root.GetComponentInChildren<MoveController>().target = dir > 0 ? prevRoot : nextRoot;
		// Adding roots.Length keeps the left operand non-negative: from 0 with dir -1, (0 - 1 +
		// 12) % 12 = 11, RootHighScore.
		current = (current + dir + roots.Length) % roots.Length;
		root = Instantiate(Resources.Load("Prefabs/" + roots[current]), (dir > 0 ? nextRoot : prevRoot).position, Quaternion.identity) as GameObject;
		root.GetComponentInChildren<MoveController>().target = centerRoot;
	}

	void OnGUI () {
		if (!SceneTransition.isGUIEnable)
			return;
		if (isBio) {
			GUI.DrawTexture(new Rect(0, 0, 640 * widthPor, 960 * heightPor), pauseBackgroud);
			GUI.DrawTexture(new Rect(64 * widthPor, 100 * heightPor, 512 * widthPor, 512 * widthPor), Resources.Load("GUI/Bio_" + bioNumber) as Texture2D);
			if (GUI.Button(new Rect(200 * widthPor, 650 * heightPor, 250 * widthPor, 90 * heightPor), "Play")) {
				// The piñata is saved as currentP before the transition, so the next menu also
				// opens on it.
				PlayerPrefs.SetInt("currentP", bioNumber);
				SceneTransition.changeScene = true;
			}
			if (GUI.Button(new Rect(250 * widthPor, 780 * heightPor, 140 * widthPor, 70 * heightPor), "Back"))
				isBio = false;
		} else if (isBuying) {
			GUI.DrawTexture(new Rect(0, 0, 640 * widthPor, 960 * heightPor), pauseBackgroud);
			GUI.DrawTexture(new Rect(64 * widthPor, 100 * heightPor, 512 * widthPor, 512 * widthPor), buyMenu);
			GUI.Label(new Rect(170 * widthPor, 300 * heightPor, 300 * widthPor, 60 * heightPor), "Price " + PinataController.price);
			GUI.Label(new Rect(170 * widthPor, 380 * heightPor, 300 * widthPor, 60 * heightPor), "Candies " + PlayerPrefs.GetInt("Total Candies"));
			// The candy check runs after the button, so with too few candies a press does nothing
			// and the panel stays. A purchase with intPinataStatic 3 sets isPinata3Locked to 0.
			if (GUI.Button(new Rect(200 * widthPor, 650 * heightPor, 250 * widthPor, 90 * heightPor), "Buy")
			    && PlayerPrefs.GetInt("Total Candies") >= PinataController.price) {
				PlayerPrefs.SetInt("Total Candies", PlayerPrefs.GetInt("Total Candies") - PinataController.price);
				PlayerPrefs.SetInt("isPinata" + PinataController.intPinataStatic + "Locked", 0);
				isBuying = false;
			}
			if (GUI.Button(new Rect(250 * widthPor, 780 * heightPor, 140 * widthPor, 70 * heightPor), "Back"))
				isBuying = false;
		} else {
			if (GUI.Button(new Rect(20 * widthPor, 430 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, leftGUIStyle))
				Slide(-1);
			if (GUI.Button(new Rect(520 * widthPor, 430 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, rightGUIStyle))
				Slide(1);
			if (GUI.Button(new Rect(10 * widthPor, 850 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, creditsGUIStyle)) {
				SceneTransition.toCredits = true;
				SceneTransition.changeScene = true;
			}
			if (GUI.Button(new Rect(530 * widthPor, 850 * heightPor, 100 * widthPor, 100 * widthPor), string.Empty, settingsGUIStyle)) {
				SceneTransition.toSettings = true;
				SceneTransition.changeScene = true;
			}
		}
	}
}
