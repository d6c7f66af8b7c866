/*
 * Tweens a RectTransform's sizeDelta, width and height together, between two Vector2 values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
	[AddComponentMenu("uTools/Tween/Tween Width(uTools)")]
	public class uTweenRect : uTween<Vector2>
	{
		RectTransform mRectTransform;
		public RectTransform cacheRectTransform
		{
			get
			{
				if(mRectTransform == null)
				{
					mRectTransform = this.GetComponent<RectTransform>();
				}
				return this.mRectTransform;
			}
		}
		
		/// <summary>
		/// value is not overridden in this class, so the interpolated size is held in value and
		/// then copied to sizeDelta. Example: from (100,50) to (200,50) at factor 0.5 gives
		/// (150,50).
		/// </summary>
		protected override void OnUpdate(float factor, bool isFinished)
		{
			value = from + factor * (to - from);
			
			cacheRectTransform.sizeDelta = value;
		}
		
		/// <summary>
		/// Unlike uTweenPosition.Begin, this assigns no duration itself, and both duration and
		/// delay are required.
		/// </summary>
		public static uTweenRect Begin(RectTransform go, Vector2 from, Vector2 to, float duration, float delay)
		{
			uTweenRect uRect = uTweener.Begin<uTweenRect>(go.gameObject, duration);
			uRect.value = from;
			uRect.from = from;
			uRect.to = to;
			uRect.delay = delay;
			if (duration <= 0f)
			{
				uRect.Sample(1f, true);
				uRect.enabled = false;
			}
			return uRect;
		}
	}
}
