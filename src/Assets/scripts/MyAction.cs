/*
 * Static helpers: one coroutine turns a transform's collider off for a set time, and one returns
 * the loaded scene's name.
 */
using System.Collections;
using UnityEngine;


public static class MyAction
{
	public static IEnumerator OneTimeColliderOff(Transform _hit, float _time = 1f)
	{
		_hit.collider.enabled = false;
		yield return new WaitForSeconds(_time);
		_hit.collider.enabled = true;
		yield break;
	}

	public static string GetSceneName()
	{
		return Application.loadedLevelName;
	}
}
