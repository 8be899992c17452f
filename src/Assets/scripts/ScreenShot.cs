/*
 * Builds the share screenshot path from persistentDataPath and the fixed file name SSName0.png.
 */
using UnityEngine;

/// <summary>
/// シェア用のスクリーンショット画像（タイトルで保存したSSName）のパス
/// </summary>
public static class ScreenShot
{
	public static string FilePath
	{
		get { return MyStringBuild.StringBuild(Application.persistentDataPath, "/SSName0.png"); }
	}
}
