/*
 * Runs the falling-candy round. Start lays five spawn rails across the top of the screen, places
 * the top and bottom edge objects and spawns a children prefab. A two-second coroutine then sets
 * isStartGame. From then on, Update spawns one candy or pinata piece each frame while OCAAT is
 * true, and every five seconds it raises the shared speeds in vel and the piece chance. The static
 * fields are reset in Start, and once score hits 200 the top edge begins thinning in steps.
 */
using UnityEngine;
using System.Collections;

public class SecondScene : MonoBehaviour {

	public GameObject edge;
	public GameObject edgeBottom;
	/// <summary>
	/// Three fall speeds, starting at 6, 7 and 8. Every raise adds 0.2 to all three until vel[0]
	/// passes 12.5, so they stop near 12.6, 13.6 and 14.6.
	/// </summary>
	public static float[] vel;
	public static int	score;
	public static bool OCAAT;
	public static Vector3[] railCenter;
	public static Vector3 childrenCenter;
	public static bool isStartGame;
	
	public Transform[] candy;
	Vector3[] edges;
	int	   rail;
	Camera cam;
	float  div;
	float  count;
	float  fallCount;
	bool   is200Candies;
	/// <summary>
	/// CandyGen spawns a pinata piece when Random.value is at or above this, so 0.9 gives about a
	/// 10% chance. Each raise lowers it by 0.025 while it is still at least 0.55.
	/// </summary>
	float  fall;
	int    i;
	string info;
	Vector3 scale;
	float after200;
	int maxDif;
	
	void Start () {
		if(!GameObject.FindGameObjectWithTag("audioGame"))
		{
            Instantiate(Resources.Load("Prefabs/Audio2"));
		}
		isStartGame = false;
		after200 = 0;
		maxDif = 0;
		StartCoroutine(Wait());
		OCAAT = true;
		score = 0;
		i = 0;
		is200Candies = false;
		fallCount = 0;
		fall = 0.9f;
		vel = new float[3] {6,7,8};
		count = 0;
		rail = 5;
		cam = Camera.main.GetComponent<Camera>(); 
	
		// pixelWidth is an int, so this is integer division. On a 640-pixel-wide screen div is 128
		// and the rail centres fall at x = 64, 192, 320, 448 and 576.
		div = cam.pixelWidth / 5;
		// Each rail point sits on the top screen edge, 10 units past the near clip plane; the 2.5
		// added below lifts the spawn points above the visible area.
		railCenter = new Vector3[5] { cam.ScreenToWorldPoint(new Vector3(0 + div / 2, cam.pixelHeight, cam.nearClipPlane + 10)), 
			cam.ScreenToWorldPoint(new Vector3(0 + div + div / 2, cam.pixelHeight, cam.nearClipPlane + 10)),
				cam.ScreenToWorldPoint(new Vector3(0 + div * 2 + div / 2, cam.pixelHeight, cam.nearClipPlane + 10)),
					cam.ScreenToWorldPoint(new Vector3(0 + div * 3 + div / 2, cam.pixelHeight, cam.nearClipPlane + 10)),
				 		cam.ScreenToWorldPoint(new Vector3(0 + div * 4 + div / 2, cam.pixelHeight, cam.nearClipPlane + 10))};

		edges = new Vector3[3] { cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight, cam.nearClipPlane + 10)),
			cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth / 2, cam.pixelHeight, cam.nearClipPlane + 10)),
				cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight, cam.nearClipPlane + 10))};

		edges[1].y += 1;
		childrenCenter = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth / 2, cam.pixelHeight / 8,
		                cam.nearClipPlane + 10));
		railCenter[0].y += 2.5f;
		railCenter[1].y += 2.5f;
		railCenter[2].y += 2.5f;
		railCenter[3].y += 2.5f;
		railCenter[4].y += 2.5f;
		// Translate adds to the current position rather than setting it, and the scale grows by
		// the world width between the left and right top corners.
		edge.GetComponent<Transform>().Translate(edges[1]);
		edge.GetComponent<Transform>().localScale += new Vector3(Vector3.Distance(edges[0], edges[2]), 0, 0);
		
		// Reuses the middle point to put the bottom edge 2.7 units below the children point, which
		// sits an eighth of the screen height up from the bottom.
		edges[1].y = childrenCenter.y - 2.7f;
		
		edgeBottom.GetComponent<Transform>().Translate(edges[1]);
		edgeBottom.GetComponent<Transform>().localScale += new Vector3(Vector3.Distance(edges[0], edges[2]), 0, 0);
		// A missing key reads as 0 and picks Children1; any value other than 0 or 1 spawns no
		// children prefab.
		if(PlayerPrefs.GetInt("children")== 0)
			Instantiate(Resources.Load("Prefabs/Children1"));
		if(PlayerPrefs.GetInt("children")== 1)
			Instantiate(Resources.Load("Prefabs/Children2"));
	}
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		Camera.main.transform.FindChild("FallingCandies-2").gameObject.SetActive(false);
		isStartGame = true;
	}

	void CandyGen() {
		// The rail is 0 to 4 and the piece type is 1 to 4, because the int overload of
		// Random.Range excludes its upper bound.
		rail = Random.Range(0, 5); 
	    if (Random.value >= fall) {
			switch (Random.Range(1, 5)) {
			case 1:
				Instantiate(Resources.Load("Prefabs/PinataPice1"), railCenter[rail], Quaternion.identity);
				break;
			case 2:
				Instantiate(Resources.Load("Prefabs/PinataPice2"), railCenter[rail], Quaternion.identity);
				break;
			case 3:
				Instantiate(Resources.Load("Prefabs/PinataPice3"), railCenter[rail], Quaternion.identity);
				break;
			case 4:
				Instantiate(Resources.Load("Prefabs/PinataPice4"), railCenter[rail], Quaternion.identity);
				break;
			}
			
		}
		else {
			// Index is 0 to 5, so candy needs at least six entries.
			i = Random.Range(0,6);
			Instantiate(candy[i], railCenter[rail], Quaternion.identity);
			
		}
	}

	void Update () {
		// Keeps the score at four digits.
		if (score>9999) {
			score=9999;
		}
		// Pressing A adds 100 points and applies the same speed and chance step as the five-second
		// timer below.
		if (Input.GetKeyDown(KeyCode.A)) {
			if (vel[0] <= 12.5) {
				vel[0] += 0.2f;
				vel[1] += 0.2f;
				vel[2] += 0.2f;
			}
				score += 100;
			if (fall >= 0.55)
				fall -= 0.025f;
			Debug.Log (vel[0]);
		}

		// The test is for exactly 200, so a jump past 200 never triggers it; is200Candies makes it
		// fire once and starts the shrink timer below.
		if (score == 200 && !is200Candies) {
			is200Candies = true;
			scale = edge.GetComponent<Transform>().localScale;
			scale.y = 0.4f;
			edge.GetComponent<Transform>().localScale = scale;
		}
	
		
		if ( is200Candies ) {
			// At most seven shrink steps, one every 8 seconds, taking the edge height from 0.4 down
			// to 0.4 - 7 * 0.05 = 0.05.
			if(maxDif < 7) {
				after200 += Time.deltaTime;
				if(after200 >= 8) {
					after200 = 0;
					maxDif++;
					scale = edge.GetComponent<Transform>().localScale;
					scale.y -= 0.05f;
					// Each step also moves the edge up 0.1 in its local space.
					edge.GetComponent<Transform>().Translate(0,0.1f,0);
					edge.GetComponent<Transform>().localScale = scale;
				}
			}
		}
		if(isStartGame)
		{
			fallCount += Time.deltaTime;
			count += Time.deltaTime;
			
			if (count >= 5) {
				if (vel[0] <= 12.5) {
					vel[0] += 0.2f;
					vel[1] += 0.2f;
					vel[2] += 0.2f;
				}
				count = 0;
				if (fall >= 0.55)
					fall -= 0.025f;
			}

			if (OCAAT) {
				CandyGen();
				fallCount = 0;
			}
		}
	}
}
