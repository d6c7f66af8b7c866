/*
 * Moves and aims this camera to follow a transform handed over by a trigger. Start adds a
 * CameraFollowTrigger to the assigned collider. When a Player-tagged collider enters it, SetTarget
 * stores that transform. Update then places the camera at the offset `position` and aims it at
 * `lookAt`, both in the target's local space. With autoPosition and autoLookAt set, SetTarget
 * captures the camera's current framing as those offsets, so following starts from where the
 * camera already is.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	#region Var

	[SerializeField]
	private Collider trigger;

	private Transform target;

	[SerializeField]
	private bool moveSmooth = true;		
	[SerializeField]
	private float moveSmoothTime = 0.1f;

	[SerializeField]
	private bool lookSmooth = true;			
	[SerializeField]
	private float lookSmoothTime = 0.1f;

	[SerializeField]
	private bool autoPosition = true;
	[SerializeField]
	private Vector3 position = new Vector3(0, 1, -10);

	[SerializeField]
	private bool autoLookAt = true;
	[SerializeField]
	private Vector3 lookAt = Vector3.zero;

	/// <summary>
	/// SmoothDamp velocity state, passed by ref each frame; SetTarget does not reset it.
	/// </summary>
	private Vector3 currPosVelo;
	private Vector3 currLooVelo;

	#endregion

	#region Function

	private void Start(){
		// trigger must be assigned in the Inspector; the added component is linked back here so
		// its enter events reach SetTarget.
		CameraFollowTrigger temp = trigger.gameObject.AddComponent<CameraFollowTrigger> ();
		temp.target = this;
	}

	private void Update(){
		if (target) {
			Vector3 tempTransform;
			if (moveSmooth) {
				tempTransform = Vector3.SmoothDamp (transform.position, target.TransformPoint (position), ref currPosVelo, moveSmoothTime);
			} else {
				tempTransform = target.TransformPoint (position);
			}

			Vector3 tempLookAt;
			if (lookSmooth) {
				// Smoothing starts from the point one unit ahead of the camera, so the aim eases
				// from the current view direction toward the target's lookAt point.
				tempLookAt = Vector3.SmoothDamp (transform.TransformPoint (Vector3.forward), target.TransformPoint (lookAt), ref currLooVelo, lookSmoothTime);
			} else {
				tempLookAt = target.TransformPoint (lookAt);
			}

			transform.position = tempTransform;
			transform.LookAt (tempLookAt);
		}
	}

	public void SetTarget (Transform t) {
		target = t;
		if (autoPosition) {
			position = target.InverseTransformPoint (transform.position);
		}

		if (autoLookAt) {
			lookAt = target.InverseTransformPoint (transform.TransformPoint (Vector3.forward));
		}
	}
	#endregion
}
