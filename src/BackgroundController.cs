/*
 * Picks a texture for this object's material from Resources at start, choosing a day, evening or
 * night set from the stored "day" preference and the object's name. Only objects named
 * polySurface1, polySurface2, Plane, town or sky are changed, and any other name keeps its
 * material.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour {

		// Use this for initialization
		void Start () {
		// "day" defaults to 1 when it has never been saved, so a fresh install gets the evening
		// set. Values other than 0, 1 or 2 match no case and leave every texture as it was.
		switch (PlayerPrefs.GetInt ("day", 1)) {
			
						case (0):	if (name == "polySurface1") {
										// The "as Texture" cast yields null instead of throwing
										// when the resource is missing or of another type, so a
										// missing file sets a null texture.
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Day-1-COL")as Texture;
								}
								if (name == "polySurface2") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Day-2-COL")as Texture;
								}
								if (name == "Plane") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Day-COL-3")as Texture;
								}
								if (name == "town") {
										renderer.material.mainTexture = Resources.Load ("Textures/Welcome-Back-2") as Texture;
								}
				
								if (name == "sky") {
										renderer.material.mainTexture = Resources.Load ("Textures/Welcome-Back-1") as Texture;
								}
						break;
				
						case (1):	if (name == "polySurface1") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Evening-1-COL")as Texture;
								}
								if (name == "polySurface2") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Evening-2-COL")as Texture;
								}
								if (name == "Plane") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Evening-COL-3")as Texture;
								}
								if (name == "town") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Welcome-Evening-2-COL") as Texture;
								}
				
								if (name == "sky") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Welcome-Evening-1-COL") as Texture;
								}
				
						break;
				
						case (2):	if (name == "polySurface1") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Night-1-COL")as Texture;
								}
								if (name == "polySurface2") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Night-2-COL")as Texture;
								}
								if (name == "Plane") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Night-COL-3")as Texture;
								}
				
								if (name == "town") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Welcome-Nite-2-COL") as Texture;
								}
				
								if (name == "sky") {
										renderer.material.mainTexture = Resources.Load ("Textures/Scene-Welcome-Nite-1-COL") as Texture;
								}
						break;
		}
		}
		
		// Update is called once per frame
		void Update () {

		}
}
