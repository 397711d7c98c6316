using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		// The string form of StartCoroutine lets the coroutine be stopped by name.
		StartCoroutine("CheckIfAlive");
	}
	

	IEnumerator CheckIfAlive () {
		yield return new WaitForSeconds(0.5f);

			// Half a second after it is enabled the effect is destroyed, or only deactivated
			// when OnlyDeactivate is set.
			if (OnlyDeactivate)
				this.gameObject.SetActive(false);
			else
				DestroyImmediate(this.gameObject);
	}

}
