// Stand-in for the Unity engine's built-in components and assets that the game uses: cameras,
// renderers, sprites and textures (real pixel data, nothing drawn), 2D colliders and physics
// queries, Animator (parameters only, no clips), audio (no sound) and particle systems.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Camera, this one is always orthographic and ignores rotation, so every point
	/// conversion below is a scale by orthographicSize and aspect around the camera's position.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float? fixedAspect;

		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * aspect; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x * 2 - 1) * HalfWidth, c.y + (v.y * 2 - 1) * orthographicSize, c.z + v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / HalfWidth + 1) / 2, ((w.y - c.y) / orthographicSize + 1) / 2, w.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 v = WorldToViewportPoint(w);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a shader for any name, where Unity returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { name = shader.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

	public class Texture2D : Object
	{
		readonly Color[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		/// <summary>
		/// The format and mipmap arguments are ignored.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		// Out-of-range coordinates are clamped to the edge, as with a clamped texture.
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height) pixels[y * width + x] = color;
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			CheckBlock(x, y, blockWidth, blockHeight, blockWidth * blockHeight);
			var block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			CheckBlock(x, y, blockWidth, blockHeight, colors.Length);
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		void CheckBlock(int x, int y, int w, int h, int count)
		{
			if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height || count < w * h)
				throw new ArgumentException("Texture block out of range: " + x + "," + y + " " + w + "x" + h);
		}

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		Vector2 pivot;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture.name };
		}

		public Bounds bounds
		{
			get
			{
				var size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
				return new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0), size);
			}
		}
	}

	public struct LayerMask
	{
		public int value;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 LocalSize { get { return new Vector2(0, 0); } }

		// The world box on the 2D plane; empty while the collider is off or its object inactive.
		public Bounds bounds
		{
			get
			{
				if (!Live) return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 scale = transform.lossyScale, p = transform.position;
				Vector2 size = LocalSize;
				return new Bounds(new Vector3(p.x + offset.x * scale.x, p.y + offset.y * scale.y, 0),
					new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0));
			}
		}

		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 LocalSize { get { return size; } }

		internal override void OnAdded()
		{
			SpriteRenderer r = GetComponent<SpriteRenderer>();
			if (r != null && r.sprite != null)
			{
				size = r.sprite.bounds.size;
				offset = r.sprite.bounds.center;
			}
		}
	}

	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> All()
		{
			var list = new List<Collider2D>();
			foreach (GameObject go in Scene.objects)
				foreach (Component c in go.components)
					if (c is Collider2D col && col.Live) list.Add(col);
			return list;
		}

		// Lowest z first, as Unity returns the lowest one when several overlap the point.
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			List<Collider2D> hits = All().FindAll(c => c.bounds.Contains(point));
			return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(hits, c => c.transform.position.z));
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D[] hits = OverlapPointAll(point);
			return hits.Length > 0 ? hits[0] : null;
		}

		// OnTriggerEnter2D for each pair that begins to overlap with a trigger among them.
		internal static void SendTriggers()
		{
			// Unlike Unity, no Rigidbody2D is needed, and only entering is sent: there are no
			// OnTriggerStay2D or OnTriggerExit2D calls.
			List<Collider2D> all = All();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.bounds.Intersects(b.bounds)) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					Notify(a, b);
					Notify(b, a);
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Notify(Collider2D self, Collider2D other)
		{
			if (!self.Live) return;
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed) Scene.Call(m, "OnTriggerEnter2D", other);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> parameters = new Dictionary<string, int>();
		public float speed = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out int v) && v != 0; }
		/// <summary>
		/// The trigger stays set until it is overwritten; Unity resets a trigger when a transition
		/// consumes it, but this stub has no transitions.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = 1; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out int v) ? v : 0; }

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (Animator)base.CloneFor(owner);
			copy.parameters = new Dictionary<string, int>(parameters);
			return copy;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Length, channels, frequency and stream are ignored, and the clip holds no samples.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called, where in Unity it turns false when a clip
		/// that does not loop reaches its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
