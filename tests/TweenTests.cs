/*
 * Checks the tween components against hand-worked timelines: each test starts a tween with a
 * delay, steps the engine by fixed times, checks the value midway and at the end, checks that the
 * tween disables itself when done, and checks that a zero duration sets the end value at once.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;
using Xunit;

public class TweenTests : SceneTest
{
	static RectTransform Rect() { return new GameObject("t").AddComponent<RectTransform>(); }

	[Fact]
	public void PositionMovesAfterDelay()
	{
		var r = Rect();
		var t = uTweenPosition.Begin(r.gameObject, new Vector3(10, 20, 0), new Vector3(110, 20, 0), 1, 0.5f);
		Assert.Equal(new Vector2(10, 20), r.anchoredPosition);
		Engine.Frame(0.25f);
		Assert.Equal(new Vector2(10, 20), r.anchoredPosition);
		// After 1 s in total the tween is 0.5 s past its 0.5 s delay, halfway through its 1 s
		// duration: x = 10 + 0.5 × 100 = 60.
		Engine.Frame(0.75f);
		Assert.Equal(new Vector2(60, 20), r.anchoredPosition);
		Frames(2, 1);
		Assert.Equal(new Vector2(110, 20), r.anchoredPosition);
		Assert.False(t.enabled);
		uTweenPosition.Begin(r.gameObject, Vector3.zero, new Vector3(7, 0, 0), 0);
		Assert.Equal(new Vector2(7, 0), r.anchoredPosition);
	}

	[Fact]
	public void RectResizes()
	{
		var r = Rect();
		var t = uTweenRect.Begin(r, Vector2.zero, new Vector2(200, 50), 1, 0.5f);
		Assert.Equal(Vector2.zero, t.from);
		Engine.Frame(1);
		Assert.Equal(new Vector2(100, 25), r.sizeDelta);
		Frames(2, 1);
		Assert.Equal(new Vector2(200, 50), r.sizeDelta);
		Assert.False(t.enabled);
		uTweenRect.Begin(r, Vector2.zero, new Vector2(7, 7), 0, 0);
		Assert.Equal(new Vector2(7, 7), r.sizeDelta);
	}

	[Fact]
	public void ScaleGrows()
	{
		var r = Rect();
		var t = uTweenScale.Begin(r.gameObject, Vector3.zero, new Vector3(2, 2, 2), 2, 0.5f);
		Assert.Equal(Vector3.zero, r.localScale);
		// 1.5 s minus the 0.5 s delay is half of the 2 s duration, so each axis reaches 0.5 × 2 =
		// 1.
		Engine.Frame(1.5f);
		Assert.Equal(Vector3.one, r.localScale);
		Frames(2, 1);
		Assert.Equal(new Vector3(2, 2, 2), r.localScale);
		Assert.False(t.enabled);
		// A negative duration, like zero, applies the end value immediately.
		uTweenScale.Begin(r.gameObject, Vector3.zero, new Vector3(3, 3, 3), -1);
		Assert.Equal(new Vector3(3, 3, 3), r.localScale);
	}

	[Fact]
	public void Vector3Moves()
	{
		var go = new GameObject("t");
		var t = uTweenVector3.Begin(go, new Vector3(2, 0, 0), new Vector3(12, 0, 0), 1, 0.5f);
		Assert.Equal(new Vector3(2, 0, 0), t.value);
		Engine.Frame(1);
		Assert.Equal(new Vector3(7, 0, 0), t.value);
		Frames(2, 1);
		Assert.Equal(new Vector3(12, 0, 0), t.value);
		Assert.False(t.enabled);
		t = uTweenVector3.Begin(go, Vector3.zero, Vector3.one, 0, 0);
		Assert.Equal(Vector3.one, t.value);
	}

	[Fact]
	public void TextCounts()
	{
		var l = new GameObject("t").AddComponent<Text>();
		var t = uTweenText.Begin(l, 100, 200, 1, 0.5f);
		// Halfway, 100 + 0.5 × 100 gives 150, written as a plain integer.
		Engine.Frame(1);
		Assert.Equal("150", l.text);
		Frames(2, 1);
		Assert.Equal("200", l.text);
		Assert.False(t.enabled);
		uTweenText.Begin(l, 0, 300, 0, 0);
		Assert.Equal("300", l.text);
	}
}
