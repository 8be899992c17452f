// Stand-in for the Unity 4 engine's built-in components: Transform, Renderer, colliders, Animation, Camera,
// AudioSource and Texture2D. They keep their state and record what plays; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position
		{
			// World position here is only the parent's position plus localPosition, with no parent
			// rotation or scale, unlike Unity, which applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Bounds bounds { get { return new Bounds(transform.position, localSize); } }
		/// <summary>The size of the art, which the scene gives (missing art: a unit square).</summary>
		public Vector3 localSize = new Vector3(100, 100, 0);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	/// <summary>Records the clips it is asked to play; the clips' frames and events are the art's part.</summary>
	public class Animation : Behaviour
	{
		public readonly List<string> played = new List<string>();
		/// <summary>
		/// isPlaying stays true after any Play because Stop does not clear the record, unlike
		/// Unity, where it turns false once playback stops.
		/// </summary>
		public bool isPlaying { get { return played.Count > 0; } }
		public bool Play() { played.Add(""); return true; }
		public bool Play(string animation) { played.Add(animation); return true; }
		public void Stop() { }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first active Camera found, whatever its tag, unlike Unity, which returns the
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, new Vector3(0, 0, 1)); }
		/// <summary>
		/// Returns the point unchanged, unlike Unity, which projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log("Sound " + (clip == null ? "" : clip.name)); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>A blank PNG of the texture's size (the art itself is missing).</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new byte[(width * 4 + 1) * height];
			using (var z = new System.IO.MemoryStream())
			{
				using (var d = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) d.Write(raw, 0, raw.Length);
				var png = new System.IO.MemoryStream();
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				Chunk(png, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width,
					(byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 6, 0, 0, 0 });
				Chunk(png, "IDAT", z.ToArray());
				Chunk(png, "IEND", new byte[0]);
				return png.ToArray();
			}
		}

		static void Chunk(System.IO.Stream s, string type, byte[] data)
		{
			var body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			foreach (var b in new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length }) s.WriteByte(b);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (var b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
			crc = ~crc;
			foreach (var b in new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }) s.WriteByte(b);
		}
	}
}
