/*
 * Keeps stage-wide boolean flags in one dictionary keyed by name; both entries start false.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ステージ共通のフラグ管理
/// </summary>
public class FlagManager : Singleton<FlagManager>
{
	public Dictionary<string, bool> Flag = new Dictionary<string, bool>()
	{
		{ "会話", false },			//会話中かどうか
		{ "楓会話終了", false },	//楓との会話が終わったかどうか
	};
}
