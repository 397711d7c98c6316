/*
 * Makes a hanging figure react to taps in a different way for each scene. Start works out the mode
 * from the loaded level name, loads the hit particle prefab, finds the tagged sound objects and
 * caches a depth limit taken from the camera. In the menu the figure spins, and a tap opens a buy
 * or bio panel depending on its lock state. In every other scene a tap pushes it with an impulse,
 * plays a hit sound and spawns particles, and hit points decide which damage mesh it shows.
 * FixedUpdate handles the taps, and Update refreshes the lock state and material in the menu.
 * State is shared through static flags on MainGUI, Tutorial and PinataGameGUI, and through
 * PlayerPrefs keys for locks and credits hit counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PinataController : MonoBehaviour {
	public static int price;
	public static int hp;
	public bool isLocked;
	public static int intPinataStatic;

	private GameObject particles;
	public GameObject rope;
	public Mesh damage1;
	public Mesh damage2;
	public Mesh damage3;
	private GameObject[] punch;
	private GameObject[] miss;
	private GameObject victorySound;
	private GameObject pClone;
	private Camera cam;
	private Ray rayoCam;
	private RaycastHit hit;
	private Vector3 force;
	private float initPos;
	private bool isMainScene;
	private bool isGameScene;
	private bool isCreditsScene;
	private bool isTutorial;
	private float timeGen;
	private bool victoryBack;
	private int pinataIndex;
	private bool isDev; 
	private bool pressed = true;
    private int[] limits;
    /// <summary>
    /// Indexed by intPinata, as is the 12-entry material list, so intPinata must be 0 to 11 or
    /// Start throws.
    /// </summary>
    private int[] pricesArray = new int[] { 0, 50, 100, 200, 100, 100, 100, 100, 100, 400, 400, 0 };

    public int intPinata;

	private Dictionary<string, float> ParticlesYOffsetD;
	string[] materialsNameArray;

    private void OnBecameInvisible() {
		if (isTutorial) {
			Tutorial.isInvisible = true;
		}
	}

	private void OnBecameVisible () {
		if (isTutorial && Tutorial.isInvisible) {
			Tutorial.isVisibleAgain = true;
			Tutorial.isTap = true;
		}
	}
	
	/// <summary>
	/// The clone starts at the origin, so callers add hit.point to its position and it ends up
	/// exactly at the hit point.
	/// </summary>
	private GameObject spawnParticle(){		
		GameObject pClone;
		pClone = (GameObject)Instantiate(particles);
		pClone.SetActive(true);
		for (int i =0; i<particles.transform.childCount;i++){
			pClone.transform.GetChild(i).gameObject.SetActive(true);
		}	
		pClone.transform.position = new Vector3(0,0,0);
		
		return pClone;
	}
	
	// Use this for initialization
	void Start () {
		particles = Resources.Load("Prefabs/pinataHit") as GameObject;
        // Damage mesh thresholds: from 100 hp, the 50th hit leaves 50 and shows damage1, the 76th
        // leaves 24 and shows damage2, and reaching 0 shows damage3.
        limits = new int[] { 50, 25 };
        hp = 100;
		victoryBack = false;
		punch = GameObject.FindGameObjectsWithTag("hitEffects");
		miss = GameObject.FindGameObjectsWithTag("missEffects");
		victorySound = GameObject.FindGameObjectWithTag("Finish");
		isMainScene = false;
		price = pricesArray[intPinata];
		// price, hp and intPinataStatic are static, so every instance shares them; a tapped
		// figure on the menu sets price and intPinataStatic again to its own.
		intPinataStatic = intPinata;


		isMainScene = isCreditsScene = isGameScene = false;
		if (Application.loadedLevelName == "MainScene") {
			isMainScene = true;
		} else if (Application.loadedLevelName == "MainGame") {
			isGameScene = true;
		} else if (Application.loadedLevelName == "Tutorial") {
			isTutorial = true;
			// Overrides the 100 set above, so ten hits finish the tutorial figure.
			hp = 10;
		} else {
			isCreditsScene = true;
		}
	
		if (isMainScene) {
			materialsNameArray = new string [12] {
				"Materials/Pinata-Star-COL",
				"Materials/Pinata-Donkey-COL",
				"Materials/Pinata-Clowny-COL",
				"Materials/Pinata-Luchador-Col",
				"Materials/Pinata-Fayer-COL",
				"Materials/Pinata-Josue-COL",
				"Materials/Pinata-JP-COL",
				"Materials/Pinata-Rob-COL",
				"Materials/Pinata-Andross-COL",
				"Materials/Pinata-DrMono-COL",
				"Materials/Pinata-Koku-COL",
				"Materials/Pinata-HighScore-COL"
			};
			// The default of 1 means a figure with no stored key counts as locked.
			if (PlayerPrefs.GetInt("isPinata" + intPinata + "Locked" , 1) == 1) {
				isLocked = true;
			} else {
				isLocked = false;
			}
        } else {
			if (gameObject.name != "Pinata-Star" && 
				gameObject.name != "Pinata-HighScore"){
				DestroyImmediate(gameObject.transform.FindChild("Lock").gameObject);
			}
		}

		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

		// Z of the top-centre screen point 10 units past the near plane, plus 10. Taps only land
		// while the figure's z is at or below this.
		initPos = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth/2, cam.pixelHeight, cam.nearClipPlane + 10)).z + 10;
    }

    void FixedUpdate () {
		// A press counts once, in the first fixed step that sees it held, however many steps a frame
		// runs; one already held at the figure's first step does not count.
		bool tap = Input.GetMouseButton (0) && !pressed;
		pressed = Input.GetMouseButton (0);

		if (isMainScene) {
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so this turns the figure 20
			// degrees per second.
			transform.Rotate (new Vector3(0,1,0), 20 * Time.deltaTime, Space.World);

			// Pinata Selection
			if (tap) {
				rayoCam = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (collider.Raycast (rayoCam, out hit, 1000.0f)){
					price = pricesArray[intPinata];
					intPinataStatic = intPinata;
					if (isLocked) {
						MainGUI.isBuying = true;
					} else {
						MainGUI.isBio = true;
						MainGUI.bioNumber = intPinataStatic;
					}
				}
			}
		} else if (isTutorial) {
			if (tap && Tutorial.isTap) {
				if (transform.position.z <= initPos) {
					rayoCam = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (collider.Raycast (rayoCam, out hit, 1000.0f)) {
						// Points from the tap's world point at zero depth toward the figure's
						// centre. It is normalized, so the impulse is always 20 whatever the
						// distance.
						force = transform.position - Camera.main.ScreenToWorldPoint (Input.mousePosition);
						force.Normalize ();
						rigidbody.AddForce (force * 20, ForceMode.Impulse);
						// Random.Range with ints excludes the upper bound, so at least ten objects
						// need the hitEffects tag. Miss sounds likewise need three.
						punch [Random.Range (0, 10)].GetComponent<AudioSource>().Play();
						pClone = spawnParticle ();
						pClone.transform.position = hit.point + pClone.transform.position;
						Tutorial.isHit = true;
						
						// Taps stop after a hit unless the figure has left the screen and come
						// back. OnBecameVisible sets isTap again after such a return.
						if (!Tutorial.isVisibleAgain) {
							Tutorial.isTap = false;
						}
						
						hp--;
	
						if (hp <= 0) {
							GetComponent<MeshFilter>().mesh = damage3;
                            transform.FindChild("ParticleEmitter").gameObject.SetActive(true);
                            Tutorial.isTutorialPinata = false;
                        }
					}
				}
			}
		} else if (isCreditsScene) {
			if (tap) {
				if (transform.position.z <= initPos) {
					rayoCam = Camera.main.ScreenPointToRay (Input.mousePosition);
					if (collider.Raycast (rayoCam, out hit, 1000.0f)) {
						force = transform.position - Camera.main.ScreenToWorldPoint (Input.mousePosition);
						force.Normalize ();
						rigidbody.AddForce (force * 20, ForceMode.Impulse);
						punch [Random.Range (0, 10)].GetComponent<AudioSource>().Play();
						pClone = spawnParticle ();
						pClone.transform.position = hit.point + pClone.transform.position;
						// While the figure is still locked, each hit lowers a stored counter. A
						// missing key reads as 50, so the first hit stores 49. At 0 the figure
						// unlocks and plays this object's audio, and isDev keeps that to once per
						// instance.
						if (PlayerPrefs.GetInt("isPinata" + intPinata + "Locked" , 1) == 1) {
							PlayerPrefs.SetInt("hitsDev" + intPinata, PlayerPrefs.GetInt("hitsDev" + intPinata, 50) - 1);
							Debug.Log ("HP DEV " + intPinata + " RESTANTE: " + PlayerPrefs.GetInt("hitsDev" + intPinata));
							if (PlayerPrefs.GetInt("hitsDev" + intPinata) <= 0 && !isDev) {
								isDev = true;
								audio.Play ();
								PlayerPrefs.SetInt("isPinata" + intPinata + "Locked" , 0);
							}
						}
					}
				}
			}
		} else {
			if (PinataGameGUI.isGameStart && tap && !PinataGameGUI.isLost){
				Debug.Log("Hit1");
				if (transform.position.z <= initPos){
					rayoCam = Camera.main.ScreenPointToRay(Input.mousePosition);
					if (collider.Raycast (rayoCam, out hit, 1000.0f)) {
						Handheld.Vibrate();
						force = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
						force.Normalize();
						rigidbody.AddForce(force * 65, ForceMode.Impulse);
						hp--;
						Debug.Log("Hit2");
						punch [Random.Range (0, 10)].GetComponent<AudioSource>().Play();
						
						// Both bounds are inclusive, so hp from 50 down to 25 shows damage1.
						if(hp <= limits[0] && hp >= limits[1] ){
							GetComponent<MeshFilter>().mesh = damage1;
						}
						
						if(hp < limits[1] && hp>0){
							GetComponent<MeshFilter>().mesh = damage2;
						}
						
						pClone = spawnParticle ();
						pClone.transform.position = hit.point + pClone.transform.position;
						
						// Later taps keep pushing hp below zero, and victoryBack keeps the victory
						// sound to a single play.
						if(hp <= 0){
							GetComponent<MeshFilter>().mesh = damage3;
							if(!victoryBack){
								victorySound.GetComponent<AudioSource>().Play();
								victoryBack = true;
							}
							transform.FindChild ("ParticleEmitter").gameObject.SetActive(true);
						}
					} else {
						// A miss sound plays both when the ray misses and when the figure is
						// beyond initPos.
						miss[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
					}
				}else{
					miss[Random.Range(0, 3)].GetComponent<AudioSource>().Play();
				}
			}
		}
	}
		
	
	void Update() {
		if (isMainScene) {
			// Indices 0 and 11 are always shown unlocked. Others reread PlayerPrefs every frame,
			// so clearing a lock key shows on the next frame.
			if (intPinata == 0 || intPinata == 11) {
				isLocked = false;
			} else {
				if (PlayerPrefs.GetInt ("isPinata" + intPinata + "Locked", 1) == 1) {
					isLocked = true;
				} else {
					isLocked = false;
				}
			}

			// Reapplied every frame so the menu figure cannot swing. A locked figure's rope also
			// loses its Y rotation.
			gameObject.GetComponent<ConfigurableJoint> ().angularXMotion = ConfigurableJointMotion.Locked;
			gameObject.GetComponent<ConfigurableJoint> ().angularYMotion = ConfigurableJointMotion.Locked;
			gameObject.GetComponent<ConfigurableJoint> ().angularZMotion = ConfigurableJointMotion.Locked;

			if (isLocked) {
				rope.GetComponent<ConfigurableJoint> ().angularYMotion = ConfigurableJointMotion.Locked;
			}

			if (isLocked) {
				// Loaded and assigned every frame. Unlocked figures with index 1 to 10 also hide
				// their Lock child.
				renderer.material = Resources.Load ("Materials/DarkMaterial") as Material;
			} else {
				renderer.material = Resources.Load (materialsNameArray [intPinata]) as Material;
				if (intPinata > 0 && intPinata != 11) {
					transform.FindChild ("Lock").gameObject.SetActive (false);
				}
			}

		}
	}
}
