/*
 * Puts its collider in trigger mode and passes each entering Player-tagged collider to the linked
 * CameraFollow.
 */
using UnityEngine;

public class CameraFollowTrigger : MonoBehaviour {

	#region Val

	public CameraFollow target;

	#endregion

	#region Function

	private void Start () {
		GetComponent<Collider> ().isTrigger = true;
	}

	private void OnTriggerEnter(Collider c) {
		if (c.transform.tag == "Player") {
			target.SetTarget (c.transform);
		}
	}

	#endregion
}
