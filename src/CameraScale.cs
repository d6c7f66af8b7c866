/*
 * Once at Start, scales the attached camera's field of view so that screens taller than 800x1280
 * see more.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CameraScale : MonoBehaviour {

	// Use this for initialization
	void Start () {

		int wi = 800;
		int hi = 1280;

		int widths;

		if (Convert.ToSingle (Screen.height) / Screen.width > Convert.ToSingle(hi) / wi) {
			
			widths=Mathf.RoundToInt(Convert.ToSingle(wi) / Screen.width * Screen.height);
		} else {

			widths=hi;
		}

		Camera cam = GetComponent<Camera> ();
		float sizeRange;
		// E.g. 1080x2340 gives widths 1733 and a factor of about 2.71; screens at 1.6:1 or wider
		// use 1280, a factor of 2.
		sizeRange = widths / 640f;

		cam.fieldOfView *= sizeRange;
	}
}
