/*
 * Scrolls this object sideways with device tilt, setting the speed by how far acceleration.x is
 * from zero, and clamps the main camera's x between two bounds computed once at start. In the
 * Tutorial scene it moves only while Tutorial.isInvisible is set.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	private Camera cam;
	private Vector3 centerPointRight, centerPointLeft;
	private float vel;
	private bool isTutorial;

	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "Tutorial") {

			isTutorial = true;		
		}

		cam = Camera.mainCamera.GetComponent<Camera> ();
		// The bounds are world points 2.2 screen widths right and 1.2 screen widths left of the
		// screen's left edge, 10 units past the near plane. At 640 pixels wide these are pixel x
		// 1408 and -768.
		centerPointRight = cam.ScreenToWorldPoint (new Vector3 (cam.pixelWidth * 2.2f, cam.pixelHeight / 2, cam.nearClipPlane+10));
		centerPointLeft = cam.ScreenToWorldPoint (new Vector3 (-cam.pixelWidth * 1.2f , cam.pixelHeight / 2, cam.nearClipPlane+10 ));
		vel = 0;
	}
	
	// Update is called once per frame
	void Update () {
				if (isTutorial == true) {
						if(Tutorial.isInvisible){
							vel = 0;
							
							// Tilt magnitude maps to speed in bands: 0.5 or more gives 7, 0.4
							// gives 4, 0.3 gives 3, 0.2 gives 2, and anything below 0.2 stays 0.
							// The sign of x then sets the direction, so x = -0.35 gives -3 units
							// per second.
							if (Input.acceleration.x >= 0.5 || Input.acceleration.x <= -0.5) {
								vel = 7;
							}else if(Input.acceleration.x >= 0.4 || Input.acceleration.x <= -0.4){
								vel = 4;
							}else if(Input.acceleration.x >= 0.3 || Input.acceleration.x <= -0.3){
								vel = 3;
							}else if(Input.acceleration.x >= 0.2 || Input.acceleration.x <= -0.2){
								vel = 2;
							}
							
							if(Input.acceleration.x < 0){
								vel = -vel;
							}
							
							transform.Translate (vel * Time.deltaTime, 0, 0);
							
							
							// The clamp acts on the main camera's position, not on this transform.
							if (cam.transform.position.x > centerPointRight.x)
								cam.transform.position = new Vector3 (centerPointRight.x, cam.transform.position.y, cam.transform.position.z);
							if (cam.transform.position.x < centerPointLeft.x)
								cam.transform.position = new Vector3 (centerPointLeft.x, cam.transform.position.y, cam.transform.position.z);
							
						}
					
				}else{
						
						vel = 0;

						if (Input.acceleration.x >= 0.5 || Input.acceleration.x <= -0.5) {
								vel = 7;
						}else if(Input.acceleration.x >= 0.4 || Input.acceleration.x <= -0.4){
								vel = 4;
						}else if(Input.acceleration.x >= 0.3 || Input.acceleration.x <= -0.3){
								vel = 3;
						}else if(Input.acceleration.x >= 0.2 || Input.acceleration.x <= -0.2){
								vel = 2;
						}

						if(Input.acceleration.x < 0){
								vel = -vel;
						}

						transform.Translate (vel * Time.deltaTime, 0, 0);


						if (cam.transform.position.x > centerPointRight.x)
								cam.transform.position = new Vector3 (centerPointRight.x, cam.transform.position.y, cam.transform.position.z);
						if (cam.transform.position.x < centerPointLeft.x)
								cam.transform.position = new Vector3 (centerPointLeft.x, cam.transform.position.y, cam.transform.position.z);

				
				}

		}
}
