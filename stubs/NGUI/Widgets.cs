// Stand-in for NGUI: the label, the sprite and NGUITools.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISprite : MonoBehaviour { public string spriteName; }

public static class NGUITools
{
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
