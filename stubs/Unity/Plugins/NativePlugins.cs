// Stand-ins for the device and ad plug-ins: SocialConnector (the share sheet), NativeAlertObject (a native
// dialog), InstallCheckPlugin (the package manager: nothing is installed) and IMobileSdkAdsUnityPlugin (the
// i-mobile ad SDK). Each records what it was asked; none shows anything.
using System.Collections.Generic;
using UnityEngine;

public static class SocialConnector
{
	public static readonly List<string> shared = new List<string>();
	public static void Share(string text, string url = null, string textureUrl = null) { shared.Add(text + " " + url + " " + textureUrl); Debug.Log("Share " + text + " " + textureUrl); }
}

public static class NativeAlertObject
{
	public static void ShowAlert(string message) { Debug.Log("Alert " + message); }
}

public class InstallCheckPlugin : MonoBehaviour
{
	public bool isInstalled(string packageName) { return false; }
}

public static class IMobileSdkAdsUnityPlugin
{
	public static readonly List<string> calls = new List<string>();
	public static void addObserver(string gameObjectName) { calls.Add("addObserver " + gameObjectName); }
	public static void register(string publisherId, string mediaId, string spotId) { calls.Add("register " + spotId); }
	public static void start(string spotId) { calls.Add("start " + spotId); }
	public static void show(string spotId) { calls.Add("show " + spotId); Debug.Log("Interstitial " + spotId); }
}
