using UnityEngine;

public class RootD : MonoBehaviour {
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		// Destroys the whole spawned root once its child MoveController reports it is finished.
		if (GetComponentInChildren<MoveController>().destroy) {
			DestroyImmediate(gameObject);
		}
	}
}
