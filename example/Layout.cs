// The engine's part of a scene: building objects and components by name, and setting the serialized values
// that a Unity scene file would hold. Every reference a component holds that the layout leaves empty gets a
// blank placeholder object, as the art would be there in Unity.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Layout
{
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	/// <summary>A game object, optionally under a parent and inactive.</summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>A game object holding a component of type T.</summary>
	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Art(Obj(name, parent, active).AddComponent<T>());
	}

	/// <summary>A 2D Toolkit sprite showing the named art, touchable with a 3D collider (or a 2D one).</summary>
	public static tk2dSprite Sprite(string name, string sprite = null, GameObject parent = null, bool active = true, bool twoD = false)
	{
		var s = Add<tk2dSprite>(name, parent, active);
		s.SetSprite(sprite ?? name);
		if (twoD) { UnityEngine.Object.Destroy(s.collider); s.gameObject.AddComponent<BoxCollider2D>(); }
		return s;
	}

	/// <summary>An NGUI widget (UISprite, UILabel), touchable with a 2D collider.</summary>
	public static T Widget<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		var w = Add<T>(name, parent, active);
		if (w.collider != null) { UnityEngine.Object.Destroy(w.collider); w.gameObject.AddComponent<BoxCollider2D>(); }
		return w;
	}

	/// <summary>Visible art has a renderer and a collider, as a sprite has in the scene.</summary>
	public static T Art<T>(T c) where T : Component
	{
		if (c is tk2dSprite || c is UIWidget)
		{
			c.gameObject.AddComponent<Renderer>();
			c.gameObject.AddComponent<BoxCollider>();
			c.gameObject.AddComponent<Animation>();
		}
		return c;
	}

	static FieldInfo Field(Type t, string name)
	{
		for (; t != null; t = t.BaseType)
		{
			var f = t.GetField(name, Fields);
			if (f != null) return f;
		}
		throw new ArgumentException(name + " is not a field");
	}

	/// <summary>Sets a serialized field (any visibility), as the scene file does.</summary>
	public static void Set(object target, string field, object value)
	{
		var f = Field(target.GetType(), field);
		if (value is Array a && f.FieldType.IsArray && a.GetType() != f.FieldType)
		{
			var typed = Array.CreateInstance(f.FieldType.GetElementType(), a.Length);
			Array.Copy(a, typed, a.Length);
			value = typed;
		}
		f.SetValue(target, value);
	}

	public static T Get<T>(object target, string field) { return (T)Field(target.GetType(), field).GetValue(target); }

	/// <summary>Sprites named name0, name1, … (for arrays of buttons, lamps and the like).</summary>
	public static tk2dSprite[] Sprites(string name, int count, GameObject parent = null)
	{
		return Enumerable.Range(0, count).Select(i => Sprite(name + i, null, parent)).ToArray();
	}

	/// <summary>Gives every empty reference of the scene's components a blank placeholder, named after the field.</summary>
	public static void FillPlaceholders()
	{
		foreach (var c in Engine.Objects.SelectMany(g => g.GetComponents<Component>()).ToArray())
			for (var t = c.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(Fields))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					var v = f.GetValue(c);
					if ((v == null || (v is UnityEngine.Object o && !o)) && Placeholder(f.FieldType, f.Name) is object p) f.SetValue(c, p);
					else if (v is Array a && f.FieldType.GetElementType() is Type e)
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) == null && Placeholder(e, f.Name + i) is object q) a.SetValue(q, i);
				}
	}

	/// <summary>A blank placeholder: nothing to tap unless the code turns its collider on.</summary>
	static object Placeholder(Type type, string name)
	{
		if (type == typeof(Transform)) return Obj(name).transform;
		if (type == typeof(GameObject)) return ((Component)Placeholder(typeof(tk2dSprite), name)).gameObject;
		if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
		if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(GameObject).Assembly) return null;
		var c = Art(Obj(name).AddComponent(type));
		if (c.collider != null) c.collider.enabled = false;
		return c;
	}
}
