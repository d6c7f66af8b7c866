// Stand-in for uTools: the tween base classes uTweener and uTween<T>.
using UnityEngine;

namespace uTools
{
	public abstract class uTweener : MonoBehaviour
	{
		public float duration = 1f;
		public float delay;
		float elapsed;

		public void Sample(float factor, bool isFinished)
		{
			OnUpdate(factor, isFinished);
		}

		protected abstract void OnUpdate(float factor, bool isFinished);

		void Update()
		{
			elapsed += Time.deltaTime;
			if (elapsed < delay) return;
			float factor = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
			Sample(factor, factor >= 1f);
			if (factor >= 1f) enabled = false;
		}

		public static T Begin<T>(GameObject go, float duration) where T : uTweener
		{
			T comp = go.GetComponent<T>();
			if (comp == null) comp = go.AddComponent<T>();
			comp.duration = duration;
			comp.elapsed = 0f;
			comp.enabled = true;
			return comp;
		}
	}

	public abstract class uTween<T> : uTweener
	{
		public T from;
		public T to;
		T stored;

		public virtual T value { get { return stored; } set { stored = value; } }
	}
}
