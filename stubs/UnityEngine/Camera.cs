// Stand-in for the Unity engine: Camera with screen projection.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject go in Engine.SceneObjects()) {
					if (go.tag != "MainCamera") continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.InverseTransformPoint(world);
			float w = rect.width * Screen.width, h = rect.height * Screen.height;
			float halfH = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfW = halfH * (h > 0 ? w / h : 1);
			return new Vector3(rect.x * Screen.width + (p.x / halfW + 1) * w / 2,
				rect.y * Screen.height + (p.y / halfH + 1) * h / 2, p.z);
		}
	}
}
