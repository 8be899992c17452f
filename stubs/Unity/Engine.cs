// Stand-in for the Unity 4 engine's player loop: scene loading through the host's builder, Awake, Start,
// Update, coroutines and Invoke on a fixed frame time; script exceptions are logged, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; public Coroutine handle; }
		class Call_ { public MonoBehaviour owner; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Every object of the scene, active or not (for the host).</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Call_> invokes = new List<Call_>();
		internal static bool building;
		static string pendingLevel;
		static int frame;

		/// <summary>Builds the named scene's objects (the host's part: Unity's scene files are not here).</summary>
		public static Action<string> SceneBuilder;
		/// <summary>The build order of the scenes, so that Application.loadedLevel + 1 is the next one.</summary>
		public static string[] Levels = new string[0];
		/// <summary>Each frame's time step.</summary>
		public const float FrameTime = 1f / 30f;
		public static readonly List<string> Errors = new List<string>();
		public static event Action<string> Logged;

		/// <summary>Forgets everything: objects, routines, logs and, unless kept, the prefs (a fresh start of the app); reseeds Random.</summary>
		public static void Reset(bool prefs = true)
		{
			if (prefs) PlayerPrefs.DeleteAll();
			foreach (var g in objects.ToArray()) Object.Destroy(g);
			Logged = null;
			objects.Clear(); routines.Clear(); invokes.Clear(); Errors.Clear();
			pendingLevel = null; Time.time = 0; Input.Release(); Input.acceleration = Vector3.zero;
			Application.openedURLs.Clear(); Random.seed = unchecked((int)DateTime.Now.Ticks);	// Unity seeds it from the clock at startup
		}

		/// <summary>Loads a scene at once, as the engine does at start and at the end of a frame.</summary>
		public static void Load(string level)
		{
			foreach (var g in objects.ToArray()) if (!g.keep && g.transform.parent == null) Object.Destroy(g);
			routines.RemoveAll(r => !r.owner); invokes.RemoveAll(i => !i.owner);
			Application.loadedLevelName = level;
			Application.loadedLevel = Array.IndexOf(Levels, level);
			building = true;
			try { SceneBuilder(level); } finally { building = false; }
			foreach (var g in objects.ToArray()) if (g.activeInHierarchy) Awaken(g);
		}

		/// <summary>Runs one frame: Start, Update, coroutines and Invoke, then a pending LoadLevel.</summary>
		public static void Step()
		{
			foreach (var b in Behaviours().ToArray())
			{
				if (!b || !b.isActiveAndEnabled) continue;
				if (!b.started) { b.started = true; Run(b, "Start"); }
			}
			foreach (var b in Behaviours().ToArray())
				if (b && b.isActiveAndEnabled && b.started) Run(b, "Update");
			// Game time moves by the fixed FrameTime each frame, whereas Unity's Time.time follows
			// the real time between frames.
			Time.time += FrameTime;
			foreach (var i in invokes.ToArray())
			{
				if (!i.owner) { invokes.Remove(i); continue; }
				if (i.at > Time.time + 1e-4f) continue;
				invokes.Remove(i);
				Call(i.owner, FindMethod(i.owner.GetType(), i.method), null);
			}
			foreach (var r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (!r.owner) { routines.Remove(r); continue; }
				if (r.wait is WWW w && !w.isDone) continue;
				if (r.wait is Coroutine c && !c.done) continue;
				if (r.until > Time.time + 1e-4f || r.frame == frame) continue;
				Advance(r);
			}
			Input.NextFrame();
			frame++;
			if (pendingLevel != null) { var l = pendingLevel; pendingLevel = null; Load(l); }
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void Wait(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step();
		}

		internal static void LoadLevel(string level) { pendingLevel = level; }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>());
		}

		internal static void Awaken(GameObject g)
		{
			foreach (var c in g.components.ToArray()) Awake(c);
			foreach (var child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf) Awaken(child.gameObject);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken && !b.destroyed) { b.awoken = true; Run(b, "Awake"); }
		}

		static void Run(MonoBehaviour b, string method)
		{
			var m = FindMethod(b.GetType(), method);
			if (m != null) Call(b, m, null);
		}

		internal static MethodInfo FindMethod(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) return m;
			}
			return null;
		}

		internal static void Call(Component target, MethodInfo m, object value)
		{
			if (m == null) { Debug.LogError("Trying to call a method that " + target.GetType().Name + " does not have"); return; }
			try
			{
				var ps = m.GetParameters();
				object result = m.Invoke(target, ps.Length == 0 ? null : new[] { value ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) });
				if (result is IEnumerator e && target is MonoBehaviour mb) Start(mb, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body, handle = new Coroutine() };
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) { routines.Remove(r); r.handle.done = true; return; }
			r.wait = r.body.Current;
			r.frame = frame;
			r.until = r.wait is WaitForSeconds s ? Time.time + s.seconds : 0;
		}

		internal static void StopRoutines(GameObject g)
		{
			foreach (var r in routines.Where(r => r.owner.gameObject == g).ToArray()) { routines.Remove(r); r.handle.done = true; }
		}

		internal static void Later(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new Call_ { owner = owner, method = method, at = Time.time + time });
		}

		internal static void Log(string line, bool error)
		{
			if (error) Errors.Add(line);
			Logged?.Invoke(line);
		}
	}
}
