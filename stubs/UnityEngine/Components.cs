// Stand-in for the Unity engine's built-in components and assets (UnityEngine): cameras, sprites,
// textures, animators, audio, colliders, WWW and the Android bridge. No renderer and no device: a
// camera's Render fills its target with the background colour, and the Android classes play a phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public RenderTexture targetTexture;

		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		public void CopyFrom(Camera other)
		{
			orthographicSize = other.orthographicSize;
			backgroundColor = other.backgroundColor;
			transform.position = other.transform.position;
			transform.rotation = other.transform.rotation;
		}

		public void Render()
		{
			if (targetTexture != null) for (int i = 0; i < targetTexture.pixels.Length; i++) targetTexture.pixels[i] = backgroundColor;
		}

		float UnitsPerPixel => orthographicSize * 2 / Screen.height;
		/// <summary>
		/// Unlike Unity, which applies the camera's rotation and projection, this treats the camera
		/// as orthographic and unrotated. With orthographicSize 5 on a 1000-pixel-high screen, one
		/// pixel is 0.01 units, and the given z is added to the camera's z.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
		}
	}

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }

	public class Texture2D : Object
	{
		Color[] _pixels;
		internal Color[] pixels => _pixels ?? (_pixels = Enumerable.Repeat(Color.white, width * height).ToArray());
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			_pixels = null;
			return true;
		}
		/// <summary>Rows run bottom-up, as in Unity.</summary>
		public Color[] GetPixels() => (Color[])pixels.Clone();
		/// <summary>
		/// Coordinates are not clamped or repeated by wrap mode as they are in Unity. An x past the
		/// width reads into the next row, and anything outside the array throws.
		/// </summary>
		public Color GetPixel(int x, int y) => pixels[y * width + x];
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void ReadPixels(Rect source, int destX, int destY)
		{
			// With no active render texture this throws, where Unity reads from the screen.
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, rt.pixels[((int)source.y + y) * rt.width + (int)source.x + x]);
		}
		public void Apply() { }
		internal override Object CloneAsset()
		{
			var t = (Texture2D)Copy();
			t._pixels = (Color[])pixels.Clone();
			return t;
		}
	}

	public class RenderTexture : Object
	{
		internal Color[] pixels;
		public int width, height;
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		/// <summary>
		/// The box is centred on zero whatever the pivot, where Unity offsets it by the pivot.
		/// Create keeps no pivot at all.
		/// </summary>
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
			new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name };
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		/// <summary>
		/// Rotation and pivot are left out, so this is the sprite's size times the lossy scale
		/// around the position. Unity gives the rotated sprite's world-space box.
		/// </summary>
		public override Bounds bounds => sprite == null ? base.bounds
			: new Bounds(transform.position, Vector3.Scale(sprite.bounds.size, transform.lossyScale));
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => state == name;
	}

	public class Animator : Behaviour
	{
		internal string state = "";
		public string State => state;
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
	}

	public class ParticleSystem : Component { }

	public class AudioClip : Object { }

	public static class AudioListener { public static float volume = 1; }

	/// <summary>Prints what it plays and at what AudioListener.volume.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() { Debug.Log("Audio: play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : "") + " at volume " + AudioListener.volume); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Audio: play " + (clip == null ? "nothing" : clip.name) + " at volume " + AudioListener.volume); }
	}

	public class Collider : Behaviour { public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero); }
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Rotation is ignored, where Unity's bounds enclose the rotated box in world space.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// Only the x and y scales are weighed, where Unity scales the radius by the largest of all
		/// three axes.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * (2 * radius * Mathf.Max(transform.lossyScale.x, transform.lossyScale.y)));
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public virtual Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.zero);
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.Scale(size, transform.lossyScale));
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public override Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.one * (2 * radius * Mathf.Max(transform.lossyScale.x, transform.lossyScale.y)));
	}

	/// <summary>Reads file:// addresses from the disk; images decode with StbImageSharp.</summary>
	public class WWW : AsyncOperation, IDisposable
	{
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { bytes = File.ReadAllBytes(path); }
			catch (Exception e) { error = e.Message; bytes = new byte[0]; }
			isDone = true;
		}
		public void LoadImageIntoTexture(Texture2D texture)
		{
			if (error != null) return;
			var image = StbImageSharp.ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			texture.Resize(image.Width, image.Height);
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
				{
					int i = ((image.Height - 1 - y) * image.Width + x) * 4;
					texture.SetPixel(x, y, new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f));
				}
		}
		public void Dispose() { bytes = null; }
	}

	/// <summary>The phone, played plainly: setters and putExtra keep what they are given, java.io.File
	/// answers from the disk, and the activity prints what it starts and the toasts it shows.</summary>
	public class AndroidJavaObject
	{
		internal string className;
		internal object[] args;
		internal Dictionary<string, object> fields = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
			string[] kind = fieldName.Split(new[] { '_' }, 2);
			return (T)(object)("android.intent." + kind[0].ToLowerInvariant() + "." + kind[1]);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName == "fromFile") return (T)(object)new AndroidJavaObject("android.net.Uri", "file://" + ((AndroidJavaObject)args[0]).args[0]);
			return (T)(object)new AndroidJavaObject(className, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "exists") return (T)(object)File.Exists((string)this.args[0]);
			if (methodName == "putExtra") fields[(string)args[0]] = args[1];
			else if (methodName.StartsWith("set")) fields[methodName.Substring(3).ToLowerInvariant()] = args[0];
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity") Debug.Log("startActivity: " + args[0]);
			else if (methodName == "show") Debug.Log("Toast: " + this.args[1]);
		}

		public override string ToString() => className == "android.net.Uri" ? (string)args[0]
			: className + " {" + string.Join(", ", fields.Select(f => f.Key + "=" + f.Value)) + "}";
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
