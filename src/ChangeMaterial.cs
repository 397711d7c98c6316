/*
 * Gives a spawned candy a random material variant from Resources at start, chosen by the clone's
 * name. Cluster, LoliP, Square and Sugus pick among three materials, Oval and Round among two, and
 * any other name keeps its material.
 */
using UnityEngine;

public class ChangeMaterial : MonoBehaviour {

		private int m;

		// Use this for initialization
		void Start () {
		// Names are matched with the "(Clone)" suffix that Instantiate appends, so objects placed
		// under the bare names are not restyled.
		if (gameObject.name == "Cluster(Clone)") {

						// Integer Random.Range excludes its upper bound, so (0, 3) returns 0, 1 or
						// 2, one value per case.
						m = Random.Range (0, 3);
        			switch(m){
							// A missing material resource makes the cast null, and that null is
							// assigned to the renderer.
							case 0: renderer.material = Resources.Load ("Materials/Candy-Cluster-1-COL") as Material;
									break;
							case 1: renderer.material = Resources.Load ("Materials/Candy-Cluster-2-COL") as Material;
									break;
							case 2: renderer.material = Resources.Load ("Materials/Candy-Cluster-3-COL") as Material;
									break;
						}

		}
		if (gameObject.name == "LoliP(Clone)") {

						m = Random.Range (0, 3);
						switch(m){
						case 0: renderer.material = Resources.Load ("Materials/Candy-LollyPop-1-COL") as Material;
								break;
						case 1: renderer.material = Resources.Load ("Materials/Candy-LollyPop-2-COL") as Material;
								break;
						case 2: renderer.material = Resources.Load ("Materials/Candy-LollyPop-3-COL") as Material;
								break;
				}
		}

		if (gameObject.name == "Square(Clone)") {

				m = Random.Range (0, 3);
				switch(m){
				case 0: renderer.material = Resources.Load ("Materials/Candy-Square-1-COL") as Material;
						break;
				case 1: renderer.material = Resources.Load ("Materials/Candy-Square-2-COL") as Material;
						break;
				case 2: renderer.material = Resources.Load ("Materials/Candy-Square-3-COL") as Material;
						break;
				}
		}
		
		if (gameObject.name == "Oval(Clone)") {

				// Here the bound is 2, so only 0 or 1 can come up, one for each of the two oval
				// materials.
				m = Random.Range (0, 2);
				switch(m){
				case 0: renderer.material = Resources.Load ("Materials/Candy-Oval-1-COL") as Material;
						break;
				case 1: renderer.material = Resources.Load ("Materials/Candy-Oval-2-COL") as Material;
						break;
				}
		}

		if (gameObject.name == "Round(Clone)") {

			m = Random.Range (0, 2);
			switch(m){
				case 0: renderer.material = Resources.Load ("Materials/Candy-Round-1-COL") as Material;
						break;
				case 1: renderer.material = Resources.Load ("Materials/Candy-Round-2-COL") as Material;
						break;
						}
		}
		
		if (gameObject.name == "Sugus(Clone)") {

				m = Random.Range (0, 3);
				switch(m){
				case 0: renderer.material = Resources.Load ("Materials/Candy-Sugus-1-COL") as Material;
						break;
				case 1: renderer.material = Resources.Load ("Materials/Candy-Sugus-2-COL") as Material;
						break;
				case 2: renderer.material = Resources.Load ("Materials/Candy-Sugus-3-COL") as Material;
						break;
				}
		}

		}
		
		// Update is called once per frame
		void Update () {
		
		}
}
