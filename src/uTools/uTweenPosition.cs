/*
 * Tweens the anchoredPosition of a RectTransform from `from` to `to` by linear interpolation of
 * the factor supplied by the uTween base. Begin gets the component through uTweener.Begin, applies
 * the start value and stores the endpoints and timing. If duration is zero or less, it samples the
 * end state at once and disables itself.
 */
using UnityEngine;

namespace uTools
{
	[AddComponentMenu("uTools/Tween/Tween Position(uTools)")]
	public class uTweenPosition : uTween<Vector3>
	{
		RectTransform mRectTransform;
		
		/// <summary>
		/// Looked up once and cached, because value reads and writes it on every update.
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
		
		/// <summary>
		/// anchoredPosition is a Vector2, so writes drop z and reads return z = 0.
		/// </summary>
		public override Vector3 value
		{
			get
			{
				return this.cachedRectTransform.anchoredPosition; 
			}
			set
			{
				cachedRectTransform.anchoredPosition = value;
			}
		}
		
		protected override void OnUpdate(float factor, bool isFinished)
		{
			// Example: from (0,0,0) to (10,0,0) at factor 0.25 gives (2.5,0,0).
			value = from + factor * (to - from);
		}
		
		public static uTweenPosition Begin (GameObject go, Vector3 from,Vector3 to, float duration = 1.0f, float delay = 0f)
		{
			uTweenPosition comp = uTweener.Begin<uTweenPosition>(go, duration);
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
