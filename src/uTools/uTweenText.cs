/*
 * Counts a number on a UI Text from `from` to `to`, showing the interpolated value rounded to
 * `digits` decimal places.
 */
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
	[AddComponentMenu("uTools/Tween/Tween Text(uTools)")]
	public class uTweenText : uTween<float>
	{
		Text mText;
		/// <summary>
		/// Must be 0 to 15, the range Math.Round accepts for decimal places.
		/// </summary>
		public int digits;
		public Text cacheText
		{
			get
			{
				if (this.mText == null)
				{
					this.mText = this.GetComponent<Text>();
				}
				return this.mText;
			}
		}
		
		protected override void OnUpdate(float factor, bool isFinished)
		{
			value = from + factor * (to - from);
			// Rounds halves to even; with digits 0, a value of 2.5 displays as 2 and 3.5 as 4.
			cacheText.text = System.Math.Round(value, digits).ToString();
		}
		
		public static uTweenText Begin(Text label, float from, float to, float duration, float delay)
		{
			uTweenText uLabel = uTweener.Begin<uTweenText>(label.gameObject, duration);
			uLabel.value = from;
			uLabel.from = from;
			uLabel.to = to;
			uLabel.delay = delay;
			if (duration <= 0f)
			{
				uLabel.Sample(1f, true);
				uLabel.enabled = false;
			}
			return uLabel;
		}
	}
}
