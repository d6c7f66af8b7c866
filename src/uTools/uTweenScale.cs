/*
 * Tweens the localScale of the object's RectTransform. Begin follows the same flow as the position
 * tween: it applies the start value, stores from, to, duration and delay, and samples the end
 * state immediately when duration is zero or less.
 */
using UnityEngine;

namespace uTools
{
	[AddComponentMenu("uTools/Tween/Tween Scale(uTools)")]
	public class uTweenScale : uTween<Vector3>
	{
		RectTransform mRectTransform;
		
		/// <summary>
		/// Cached after the first lookup, since value uses it on every update.
		/// </summary>
		public RectTransform cachedRectTransform
		{
			get
			{
				if (mRectTransform == null)
				{
					mRectTransform = this.GetComponent<RectTransform>();
				}
				return mRectTransform;
			}
		}
		
		public override Vector3 value
		{
			get
			{
				return cachedRectTransform.localScale;
			}
			set
			{
				cachedRectTransform.localScale = value;
			}
		}
		
		protected override void OnUpdate(float factor, bool isFinished)
		{
			// Example: from (1,1,1) to (2,2,2) at factor 0.5 gives a scale of (1.5,1.5,1.5).
			value = from + factor * (to - from);
		}
		
		public static uTweenScale Begin (GameObject go, Vector3 from, Vector3 to, float duration = 1.0f, float delay = 0f)
		{
			uTweenScale comp = uTweener.Begin<uTweenScale>(go, duration);
			comp.value = from;
			comp.from = from;
			comp.to = to;
			comp.duration = duration;
			comp.delay = delay;
			if (duration <= 0f)
			{
				comp.Sample(1f, true);
				comp.enabled = false;
			}
			return comp;
		}
	}
}
