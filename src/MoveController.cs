using UnityEngine;

/// <summary>
/// Slides a piñata root's pivot to the target that MainGUI hands it. Arriving anywhere but CenterRoot it sets destroy, so
/// that RootD removes the root; with no target it stays where it is.
/// </summary>
public class MoveController : MonoBehaviour {

	public bool destroy;
	public Transform target;

	// Update is called once per frame
	void Update () {
		if (target == null)
			return;
		transform.position = Vector3.MoveTowards(transform.position, target.position, 25 * Time.deltaTime);
		if (transform.position == target.position) {
			destroy = target.name != "CenterRoot";
			target = null;
		}
	}
}
