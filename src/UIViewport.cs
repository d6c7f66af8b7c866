using UnityEngine;

/// <summary>
/// Attaching this script to your UI towards which to align everything rendered by the specified camera.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{	
	/// <summary>
	/// The source camera used to render the scene.
	/// </summary>

	public Camera sourceCamera;
	
	/// <summary>
	/// The area that the camera should be rendering into.
	/// </summary>
	
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;
	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen points are turned into 0..1 viewport fractions, with y taken from the
				// bottom-right corner because screen y grows upward. For example, tl.x 100 on a
				// 1000-wide screen gives x 0.1.
				Rect rect = new Rect(
					tl.x / Screen.width,
					br.y / Screen.height,
					(br.x - tl.x) / Screen.width,
					(tl.y - br.y) / Screen.height);
				
				// The orthographic size follows the rect's height fraction, so fullSize 1 on a
				// half-height rect gives 0.5.
				float halfSize = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != halfSize) 
				{
					mCam.orthographicSize = halfSize;
				}

				mCam.enabled = true;
			}
			else
			{
				// Hiding the top-left anchor turns this camera off.
				mCam.enabled = false;
			}
		}
	}
}
