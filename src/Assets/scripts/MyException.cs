/*
 * Extension methods that switch a GameObject's or Component's active state, renderer, colliders or
 * tint, and do nothing when the target is null. Each Component overload only checks for null and
 * forwards its gameObject to the GameObject form. The work is done by three private helpers: one
 * for the renderer, one for the colliders and one for the colour. The combined calls
 * (Vaild/Invaild, Enable/Disable) apply two of these helpers in turn.
 */
using UnityEngine;

/// <summary>
/// 例外を出さずにオブジェクトを操作するための拡張メソッド集
/// (コンポーネントが無いときは何もしない)
/// </summary>
public static class MyException
{
	//アクティブ切り替え
	public static void SetActive(this GameObject _obj, bool _active)
	{
		// Unity's overloaded != also treats a destroyed object as null, so a destroyed object is
		// skipped here instead of throwing.
		if (_obj != null) { _obj.SetActive(_active); }
	}
	public static void SetActive(this Component _obj, bool _active)
	{
		if (_obj != null) { _obj.gameObject.SetActive(_active); }
	}
	public static bool ActiveSelf(this GameObject _obj)
	{
		return _obj != null && _obj.activeSelf;
	}
	public static bool ActiveSelf(this Component _obj)
	{
		return _obj != null && _obj.gameObject.activeSelf;
	}

	//表示・非表示（レンダラー）
	public static void Show(this GameObject _obj)
	{
		SetRenderer(_obj, true);
	}
	public static void Show(this Component _obj)
	{
		if (_obj != null) { SetRenderer(_obj.gameObject, true); }
	}
	public static void Hide(this GameObject _obj)
	{
		SetRenderer(_obj, false);
	}
	public static void Hide(this Component _obj)
	{
		if (_obj != null) { SetRenderer(_obj.gameObject, false); }
	}
	public static bool isRenderer(this GameObject _obj)
	{
		// Gives false both when the object has no Renderer and when it has a disabled one, so
		// callers cannot tell those two cases apart.
		return _obj != null && _obj.renderer != null && _obj.renderer.enabled;
	}
	public static bool isRenderer(this Component _obj)
	{
		return _obj != null && isRenderer(_obj.gameObject);
	}
	private static void SetRenderer(GameObject _obj, bool _enabled)
	{
		if (_obj != null && _obj.renderer != null) { _obj.renderer.enabled = _enabled; }
	}

	//当たり判定の有効・無効（3D,2Dどちらでも）
	public static void VailCollider(this GameObject _obj)
	{
		SetCollider(_obj, true);
	}
	public static void VailCollider(this Component _obj)
	{
		if (_obj != null) { SetCollider(_obj.gameObject, true); }
	}
	public static void InVailCollider(this GameObject _obj)
	{
		SetCollider(_obj, false);
	}
	public static void InVailCollider(this Component _obj)
	{
		if (_obj != null) { SetCollider(_obj.gameObject, false); }
	}
	private static void SetCollider(GameObject _obj, bool _enabled)
	{
		if (_obj == null) { return; }
		// The 3D and 2D checks are independent. An object with both kinds of collider gets both
		// switched, and an object with neither is left untouched.
		if (_obj.collider != null) { _obj.collider.enabled = _enabled; }
		if (_obj.collider2D != null) { _obj.collider2D.enabled = _enabled; }
	}

	//ボタンを押せる（白）・押せない（グレー）
	public static void Vaild(this GameObject _obj)
	{
		SetCollider(_obj, true);
		// Only a tk2dSprite or UIWidget gets the tint, so an object with neither only has its
		// collider switched.
		SetColor(_obj, Color.white);
	}
	public static void Vaild(this Component _obj)
	{
		if (_obj != null) { Vaild(_obj.gameObject); }
	}
	public static void Invaild(this GameObject _obj)
	{
		SetCollider(_obj, false);
		SetColor(_obj, Color.gray);
	}
	public static void Invaild(this Component _obj)
	{
		if (_obj != null) { Invaild(_obj.gameObject); }
	}

	//非アクティブにせずに、見える＆触れる・見えない＆触れない
	public static void Enable(this GameObject _obj)
	{
		SetRenderer(_obj, true);
		SetCollider(_obj, true);
	}
	public static void Enable(this Component _obj)
	{
		if (_obj != null) { Enable(_obj.gameObject); }
	}
	public static void Disable(this GameObject _obj)
	{
		SetRenderer(_obj, false);
		SetCollider(_obj, false);
	}
	public static void Disable(this Component _obj)
	{
		if (_obj != null) { Disable(_obj.gameObject); }
	}

	//透明にする（α＝0）
	public static void InVisible(this Component _obj)
	{
		if (_obj == null) { return; }
		// Example: with a tk2dSprite of (1,0,0,1), alpha becomes 0 and (1,0,0,0) is written back.
		// If a UIWidget is on the same object, it also receives the sprite's red. With neither
		// component, white at alpha 0 is computed but written nowhere.
		Color _color = GetColor(_obj.gameObject);
		_color.a = 0f;
		SetColor(_obj.gameObject, _color);
	}

	/// <summary>
	/// The tk2dSprite colour wins over the UIWidget colour, and white is returned when neither
	/// exists. There is no null check here, so the caller must pass an object that is not null.
	/// </summary>
	private static Color GetColor(GameObject _obj)
	{
		tk2dSprite _sprite = _obj.GetComponent<tk2dSprite>();
		if (_sprite != null) { return _sprite.color; }
		UIWidget _widget = _obj.GetComponent<UIWidget>();
		return _widget != null ? _widget.color : Color.white;
	}
	private static void SetColor(GameObject _obj, Color _color)
	{
		if (_obj == null) { return; }
		// Both components are written when both exist, so they end up with the same colour.
		tk2dSprite _sprite = _obj.GetComponent<tk2dSprite>();
		if (_sprite != null) { _sprite.color = _color; }
		UIWidget _widget = _obj.GetComponent<UIWidget>();
		if (_widget != null) { _widget.color = _color; }
	}
}
