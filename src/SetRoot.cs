/*
 * Moves this object, chosen by its name, to one of three points 10 units past the near clip plane.
 * NextRoot goes half a screen beyond the right edge, PrevRoot half a screen beyond the left edge
 * and CenterRoot half a screen above the top; any other name leaves the object in place.
 */
using UnityEngine;

public class SetRoot : MonoBehaviour {





	Vector3[] points;
	Camera cam;
	// Use this for initialization
	void Start () {

		cam = Camera.main.GetComponent<Camera>();
		points = new Vector3[3] { cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth * 1.5f, cam.pixelHeight, cam.nearClipPlane + 10)),
			cam.ScreenToWorldPoint(new Vector3(-cam.pixelWidth * 0.5f, cam.pixelHeight, cam.nearClipPlane + 10)),
				cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth / 2, cam.pixelHeight * 1.5f, cam.nearClipPlane + 10))};
		if (gameObject.name == "NextRoot")
			transform.position = points[0];
		if (gameObject.name == "PrevRoot")
			transform.position = points[1];
		if (gameObject.name == "CenterRoot")
			transform.position = points[2];
	}

	// Update is called once per frame
	void Update () {
	
	}
}
