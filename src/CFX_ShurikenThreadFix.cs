/*
 * Keeps emission off on every child particle system for the first frame after Awake, then
 * re-enables them all and restarts them with their children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	ParticleSystem[] systems;

	void Awake () {
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (var ps in systems)
		{
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame () {
		yield return null;
		foreach (var ps in systems)
		{
			ps.enableEmission = true;
			ps.Play(true);
		}
	}

}
