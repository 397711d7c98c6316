/*
 * Lets the player pick one of two characters by clicking them, swapping an idle clone for its
 * ready clone and back. Start finds the tagged step and greeting audio objects, choosing the
 * greeting set from this object's clone name. Update casts a ray from each click against this
 * object's own collider. The static MainGUI.selectC flag links the clones: a clicked idle clone
 * raises it, and a ready clone that sees it raised turns back into its idle prefab. The choice is
 * stored in PlayerPrefs under "children" as 0 or 1.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour {
	GameObject[] steps;
	public GameObject[] hi;
	private bool selected;
	private Camera cam;
	private Ray rayoCam;
	private RaycastHit hit;

	void Start (){
		selected=false;
		steps = GameObject.FindGameObjectsWithTag ("steps");
		// Objects spawned from prefabs carry the "(Clone)" suffix, and each character's idle and
		// ready clones share one greeting tag.
		if (gameObject.name == "CarminaIdle(Clone)" ||gameObject.name == "CarminaReady(Clone)") {
			hi = GameObject.FindGameObjectsWithTag ("hiNina");
		}
		if (gameObject.name == "FidencioIdle(Clone)"||gameObject.name == "FidencioReady(Clone)") {
			hi = GameObject.FindGameObjectsWithTag ("hiNino");
		}
	}
	void Update () {
		// Clicks are ignored while scene GUI is disabled or the bio or buying panel is open.
		if (SceneTransition.isGUIEnable && !MainGUI.isBio && !MainGUI.isBuying) {
			if(Input.GetMouseButtonDown (0)) {
				rayoCam = Camera.main.ScreenPointToRay (Input.mousePosition);
				// Only clicks whose ray hits this object's collider within 1000 units count.
				if (collider.Raycast (rayoCam, out hit, 1000) ) {
					if (gameObject.name == "CarminaIdle(Clone)" || gameObject.name == "FidencioIdle(Clone)") {
						selected = true;
						MainGUI.selectC=true;
					}
					else{
						// Clicking a clone that is already ready only plays a random greeting from
						// indices 0 to 4.
						hi [Random.Range (0,5)].GetComponent<AudioSource>().Play();
					}
				}
			}
			// A clicked idle clone plays sounds, spawns its ready prefab, records the choice and
			// destroys itself in the same frame.
			if (selected && MainGUI.selectC) {
				Debug.Log ("wd");
				steps [Random.Range (0,5)].GetComponent<AudioSource>().Play();
				hi [Random.Range (0,5)].GetComponent<AudioSource>().Play();
				if (gameObject.name == "CarminaIdle(Clone)") {
					Instantiate(Resources.Load("Prefabs/CarminaReady"));
					PlayerPrefs.SetInt ("children",0);
				}
				else if(gameObject.name == "FidencioIdle(Clone)"){
					Instantiate(Resources.Load("Prefabs/FidencioReady"));
					PlayerPrefs.SetInt ("children",1);
				}
				DestroyImmediate (gameObject);
			}
			// Ready clones never set selected, so once selectC is raised this branch turns a ready
			// clone back into its idle prefab and clears the flag.
			if (MainGUI.selectC && !selected && (gameObject.name == "CarminaReady(Clone)" || gameObject.name == "FidencioReady(Clone)")) {
				if (gameObject.name == "CarminaReady(Clone)") {
					Instantiate(Resources.Load("Prefabs/CarminaIdle"));
				}
				else if(gameObject.name == "FidencioReady(Clone)"){
					Instantiate(Resources.Load("Prefabs/FidencioIdle"));
				}
				MainGUI.selectC=false;
				DestroyImmediate (gameObject);
			}
		}
	}
}
