/*
 * Static coroutine helpers for fading sprites and labels and for briefly blocking input, each
 * meant to run under StartCoroutine. AlphaFade and ColorFade take targets on a 0–255 scale and
 * interpolate from the current color over _time seconds of frame time. They then snap to the exact
 * target and run the optional callback. The GoAlpha family ramps alpha between 0 and 1 at half the
 * frame time step, so each call lasts about twice sec and does not snap the final value.
 * OneTimeColliderOff greys a sprite and turns off its 3D and 2D colliders for a time, then
 * restores them and sets the color to white.
 */
using System;
using System.Collections;
using UnityEngine;

public static class MyEffect
{

	/// <summary>
	/// Enlarges the sprite by 10% for 0.1 seconds with its collider off, then restores the original
	/// x and y scale. The z scale is forced to 1 both times.
	/// </summary>
	public static IEnumerator TapScaleEffect(tk2dSprite _sprite)
	{
		Vector3 originScale = _sprite.scale;
		MyException.InVailCollider(_sprite);
		_sprite.scale = new Vector3(_sprite.scale.x * 1.1f, _sprite.scale.y * 1.1f, 1f);
		yield return new WaitForSeconds(0.1f);
		_sprite.scale = new Vector3(originScale.x, originScale.y, 1f);
		MyException.VailCollider(_sprite);
		yield break;
	}

	public static IEnumerator AlphaFade(tk2dSprite _sprite, float _time, float _targetA = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startA = _sprite.color.a;
		// The loop uses <=, so even a _time of 0 runs one frame, where dividing by zero gives a t
		// that Lerp clamps to 1. The assignment after the loop sets the exact target in every
		// case.
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			// Color uses 0–1, hence the division by 255. Example: startA 1, _targetA 0, _time 1;
			// at addTime 0.25 alpha is 0.75.
			float a = Mathf.Lerp(startA, _targetA / 255f, addTime / _time);
			_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, a);
			yield return null;
		}
		_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, _targetA / 255f);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	/// <summary>
	/// Same steps as the tk2dSprite overload, applied to a UISprite.
	/// </summary>
	public static IEnumerator AlphaFade(UISprite _sprite, float _time, float _targetA = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startA = _sprite.color.a;
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			float a = Mathf.Lerp(startA, _targetA / 255f, addTime / _time);
			_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, a);
			yield return null;
		}
		_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, _targetA / 255f);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	/// <summary>
	/// Same steps as the tk2dSprite overload, applied to a UILabel.
	/// </summary>
	public static IEnumerator AlphaFade(UILabel _sprite, float _time, float _targetA = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startA = _sprite.color.a;
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			float a = Mathf.Lerp(startA, _targetA / 255f, addTime / _time);
			_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, a);
			yield return null;
		}
		_sprite.color = new Color(_sprite.color.r, _sprite.color.g, _sprite.color.b, _targetA / 255f);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	/// <summary>
	/// All three channels move together from their current values to the 0–255 targets, and alpha
	/// is kept. Example: from white toward (255, 0, 0), halfway through green and blue are 0.5.
	/// </summary>
	public static IEnumerator ColorFade(tk2dSprite _sprite, float _time, float _targetR = 255f, float _targetG = 255f, float _targetB = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startR = _sprite.color.r;
		float startG = _sprite.color.g;
		float startB = _sprite.color.b;
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			float r = Mathf.Lerp(startR, _targetR / 255f, addTime / _time);
			float g = Mathf.Lerp(startG, _targetG / 255f, addTime / _time);
			float b = Mathf.Lerp(startB, _targetB / 255f, addTime / _time);
			_sprite.color = new Color(r, g, b, _sprite.color.a);
			yield return null;
		}
		_sprite.color = new Color(_targetR / 255f, _targetG / 255f, _targetB / 255f, _sprite.color.a);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	/// <summary>
	/// Same steps as the tk2dSprite overload, applied to a UISprite.
	/// </summary>
	public static IEnumerator ColorFade(UISprite _sprite, float _time, float _targetR = 255f, float _targetG = 255f, float _targetB = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startR = _sprite.color.r;
		float startG = _sprite.color.g;
		float startB = _sprite.color.b;
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			float r = Mathf.Lerp(startR, _targetR / 255f, addTime / _time);
			float g = Mathf.Lerp(startG, _targetG / 255f, addTime / _time);
			float b = Mathf.Lerp(startB, _targetB / 255f, addTime / _time);
			_sprite.color = new Color(r, g, b, _sprite.color.a);
			yield return null;
		}
		_sprite.color = new Color(_targetR / 255f, _targetG / 255f, _targetB / 255f, _sprite.color.a);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	/// <summary>
	/// Same steps as the tk2dSprite overload, applied to a UILabel.
	/// </summary>
	public static IEnumerator ColorFade(UILabel _sprite, float _time, float _targetR = 255f, float _targetG = 255f, float _targetB = 255f, Action cb = null)
	{
		float addTime = 0f;
		float startR = _sprite.color.r;
		float startG = _sprite.color.g;
		float startB = _sprite.color.b;
		while (addTime <= _time) {
			addTime += Time.deltaTime;
			float r = Mathf.Lerp(startR, _targetR / 255f, addTime / _time);
			float g = Mathf.Lerp(startG, _targetG / 255f, addTime / _time);
			float b = Mathf.Lerp(startB, _targetB / 255f, addTime / _time);
			_sprite.color = new Color(r, g, b, _sprite.color.a);
			yield return null;
		}
		_sprite.color = new Color(_targetR / 255f, _targetG / 255f, _targetB / 255f, _sprite.color.a);
		if (cb != null) {
			cb();
		}
		yield break;
	}

	public static IEnumerator OneTimeColliderOff(tk2dSprite _sprite, float _time)
	{
		_sprite.color = Color.gray;
		// Each collider kind is null-checked, so a sprite with only a 3D or only a 2D collider
		// works.
		if (_sprite.collider != null) {
			_sprite.collider.enabled = false;
		}
		if (_sprite.collider2D != null) {
			_sprite.collider2D.enabled = false;
		}
		yield return new WaitForSeconds(_time);
		if (_sprite.collider != null) {
			_sprite.collider.enabled = true;
		}
		if (_sprite.collider2D != null) {
			_sprite.collider2D.enabled = true;
		}
		// The restore always sets white, whatever color the sprite had before.
		_sprite.color = Color.white;
		yield break;
	}

	public static IEnumerator OneTimeColliderOff(UISprite _sprite, float _time)
	{
		_sprite.color = Color.gray;
		if (_sprite.collider != null) {
			_sprite.collider.enabled = false;
		}
		if (_sprite.collider2D != null) {
			_sprite.collider2D.enabled = false;
		}
		yield return new WaitForSeconds(_time);
		if (_sprite.collider != null) {
			_sprite.collider.enabled = true;
		}
		if (_sprite.collider2D != null) {
			_sprite.collider2D.enabled = true;
		}
		_sprite.color = Color.white;
		yield break;
	}

	/// <summary>
	/// Alpha rises from 0 whatever the sprite's starting alpha, because aTime starts at 0.
	/// </summary>
	public static IEnumerator GoAlpha255(UISprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public static IEnumerator GoAlpha0(UISprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f - aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public static IEnumerator GoAlpha_tk2d_255(tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	public static IEnumerator GoAlpha_tk2d_0(tk2dSprite sprite, float sec, Action cb)
	{
		float aTime = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f - aTime / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	/// <summary>
	/// Moves alpha linearly from StartAlpha to TargetAlpha (both 0–255) over about 2*sec, in either
	/// direction. Example: StartAlpha 255, TargetAlpha 0, sec 1; when aTime is 0.5, alpha is
	/// 127.5/255 = 0.5.
	/// </summary>
	public static IEnumerator ReGoAlpha0(tk2dSprite sprite, float sec, float StartAlpha, float TargetAlpha, Action cb)
	{
		float aTime = 0f;
		float alphaNumber = 0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2f;
			alphaNumber = (StartAlpha + (TargetAlpha - StartAlpha) * aTime / sec) / 255f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alphaNumber);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}

	/// <summary>
	/// The loop stops early by the share of sec that matches the distance left above TargetAlpha.
	/// Example: sec 1, StartAlpha 0, TargetAlpha 127.5; ConvertTargetAlphaToTime is 0.5, so the
	/// loop ends when aTime reaches 0.5, with alpha at about 0.5.
	/// </summary>
	public static IEnumerator ReGoAlpha255(tk2dSprite sprite, float sec, float StartAlpha, float TargetAlpha, Action cb)
	{
		float aTime = 0f;
		float ConvertStartAlphaToTime = StartAlpha / 255f;
		float ConvertTargetAlphaToTime = (1f - TargetAlpha / 255f) * sec;
		while (aTime + ConvertTargetAlphaToTime < sec) {
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (aTime + ConvertStartAlphaToTime) / sec);
			yield return 0;
		}
		if (cb != null) {
			cb();
		}
		yield return 0;
		yield break;
	}
}
