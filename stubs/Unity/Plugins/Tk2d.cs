// Stand-in for 2D Toolkit (tk2dSprite, tk2dSpriteAnimator, tk2dCamera): sprites keep their name, id, colour and
// scale; names and ids map through one collection in which a new name takes the next id. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	static readonly List<string> collection = new List<string>();
	int id = -1;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	/// <summary>The id of a sprite name in the one collection; a new name takes the next id.</summary>
	public static int IdOf(string name)
	{
		int i = collection.IndexOf(name);
		if (i < 0) { collection.Add(name); i = collection.Count - 1; }
		return i;
	}

	public int spriteId { get { return id; } set { id = value; } }
	public void SetSprite(string name) { id = IdOf(name); }
	public void SetSprite(int newSpriteId) { id = newSpriteId; }
	public tk2dSpriteDefinition GetCurrentSpriteDef() { return new tk2dSpriteDefinition { name = id < 0 ? "" : collection[id] }; }
	public Bounds GetUntrimmedBounds() { return new Bounds(Vector3.zero, new Vector3(100 * scale.x, 100 * scale.y, 0)); }
}

/// <summary>Records the clips it is asked to play.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public readonly List<string> played = new List<string>();
	public void Play() { played.Add(""); }
	public void Play(string name) { played.Add(name); }
}

public class tk2dCamera : MonoBehaviour { }
