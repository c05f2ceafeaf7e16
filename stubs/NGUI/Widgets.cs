// Replacement of NGUI's widgets (NGUI can't be had here): only what the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1, 1, 1);
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : MonoBehaviour { }

public class UIInput : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;
	/// <summary>Held to 0..1.</summary>
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

/// <summary>Every enabled root, in the order they came up.</summary>
public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();
	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}
	/// <summary>Both ends are included.</summary>
	public static int RandomRange(int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}
}
