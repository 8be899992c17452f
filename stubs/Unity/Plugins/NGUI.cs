// Stand-in for NGUI (UISprite, UILabel, UIInput, UIAnchor, UIButton, TypewriterEffect): widgets keep their
// values; a submit runs UIInput.onSubmit, UIButton.onClick runs on NGUI's OnClick message, and
// TypewriterEffect calls onFinished once its text has been typed. Nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 20;
}

public class UIInput : MonoBehaviour
{
	public string value = "";
	/// <summary>What runs when the player presses Enter (the scene wires it).</summary>
	public Action onSubmit;
	public void Submit() { if (onSubmit != null) onSubmit(); }
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}

public class UIButton : MonoBehaviour
{
	/// <summary>What a click runs (the scene wires it).</summary>
	public Action onClick;
	void OnClick() { if (onClick != null) onClick(); }
}

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	/// <summary>What runs when the whole text has been typed (the scene wires it).</summary>
	public Action onFinished;
	float left = -1;

	public void ResetToBeginning()
	{
		var label = GetComponent<UILabel>();
		left = (label == null ? 0 : label.text.Length) / (float)charsPerSecond;
	}

	void Update()
	{
		if (left < 0) return;
		left -= Time.deltaTime;
		if (left < 0 && onFinished != null) onFinished();
	}
}
