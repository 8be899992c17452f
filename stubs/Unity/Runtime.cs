// Stand-in for the Unity 4 engine's services: Application, Time, Debug, PlayerPrefs (in memory), Screen,
// Input and ray tests driven by the host's touch, and WWW over HttpClient. Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static string persistentDataPath = System.IO.Path.GetTempPath();
		/// <summary>The URLs the device's browser or mail app was asked to open, for the host to read.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(Engine.Levels[index]); }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message?.ToString(), false); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message, false); }
		public static void LogError(object message) { Engine.Log("Error: " + message, true); }
		public static void LogException(Exception e) { Engine.Log("Exception: " + e, true); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Screen
	{
		public static int width = 640, height = 960;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Touch and tilt as the host gives them: one finger on one object.</summary>
	public static class Input
	{
		static GameObject target;
		static Touch touch;
		static bool touching, ending;
		public static Vector3 acceleration;

		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch; }
		public static Vector3 mousePosition { get { return touch.position; } }

		/// <summary>The host puts a finger on the object (phase Began).</summary>
		public static void Press(GameObject g, Vector2 position) { target = g; touch = new Touch { position = position, phase = TouchPhase.Began }; touching = true; ending = false; }
		/// <summary>The finger moves to a new position (phase Moved), still on the same object.</summary>
		public static void Move(Vector2 position) { touch.position = position; touch.phase = TouchPhase.Moved; }
		/// <summary>The finger leaves the screen (phase Ended this frame, no touch after).</summary>
		public static void Lift() { touch.phase = TouchPhase.Ended; ending = true; }
		internal static void Release() { target = null; touching = false; ending = false; }
		internal static void NextFrame() { if (ending) Release(); }

		internal static GameObject Hit<T>() where T : Component
		{
			if (!touching || !target || !target.activeInHierarchy) return null;
			var c = target.GetComponent<T>();
			return (c is Collider c3 ? c3.enabled : c is Behaviour b && b.enabled) ? target : null;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public Collider collider { get { return transform.GetComponent<Collider>(); } }
	}

	public struct RaycastHit2D
	{
		public Transform transform { get; internal set; }
		public Collider2D collider { get { return transform == null ? null : transform.GetComponent<Collider2D>(); } }
	}

	public static class Physics
	{
		/// <summary>Hits the object under the host's finger when it is active and its Collider is enabled.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity)
		{
			var g = Input.Hit<Collider>();
			hit = new RaycastHit { transform = g == null ? null : g.transform };
			return g != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>Hits the object under the host's finger when it is active and its Collider2D is enabled.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var g = Input.Hit<Collider2D>();
			return new RaycastHit2D { transform = g == null ? null : g.transform };
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	/// <summary>A real GET or POST through HttpClient (which honours http_proxy, or HttpClient.DefaultProxy); done when constructed.</summary>
	public sealed class WWW : IDisposable
	{
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				var response = form == null ? client.GetAsync(url).Result
					: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = (e.InnerException ?? e).Message; }
			isDone = true;
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
		public void Dispose() { }
	}
}
