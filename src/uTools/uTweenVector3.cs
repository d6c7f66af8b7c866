/*
 * Interpolates a Vector3 held only in the base value and not written to any component, so callers
 * read value themselves. Begin mirrors the other tweens but leaves duration to uTweener.Begin.
 */
using UnityEngine;

namespace uTools
{
	public class uTweenVector3 : uTween<Vector3>
	{		
		protected override void OnUpdate(float factor, bool isFinished)
		{
			value = from + factor * (to - from);
		}
		
		public static uTweenVector3 Begin(GameObject go, Vector3 from, Vector3 to, float duration, float delay)
		{
			uTweenVector3 uVector3 = uTweener.Begin<uTweenVector3>(go, duration);
			uVector3.value = from;
			uVector3.from = from;
			uVector3.to = to;
			uVector3.delay = delay;
			if (duration <= 0f)
			{
				uVector3.Sample(1f, true);
				uVector3.enabled = false;
			}
			return uVector3;
		}
	}
}
