// Stand-in for the Unity engine: only the members that the game's scripts call, run by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.alive;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a || b ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static GameObject Owner(Object o)
		{
			return o as GameObject ?? ((Component)o).gameObject;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			// Destroying a component here marks and removes its whole GameObject at once. Unity
			// removes only that component, and it destroys at the end of the frame.
			GameObject go = Owner(obj);
			go.destroyed = true;
			Engine.objects.Remove(go);
			Engine.kept.Remove(go);
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = Owner(original);
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				// MemberwiseClone copies fields shallowly, so a copied script's references to
				// components of the source object still point at the source. Unity's Instantiate
				// redirects references within the copied object to the copy.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.started = false;
				clone.components.Add(copy);
			}
			foreach (Component c in clone.components.ToArray())
				Engine.Send(c, "Awake");
			return original is Component ? clone.GetComponent(original.GetType()) : clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Owner(clone).transform.position = position;
			return clone;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			if (!Engine.kept.Contains(Owner(obj)))
				Engine.kept.Add(Owner(obj));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (Engine.objects.Contains(this))
				Engine.Send(component, "Awake");
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name)
					return go;
			return null;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject.alive; } }

		public string tag { get { return gameObject.tag; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Renderer : Component
	{
		// the size of what it draws, set by the scene
		public Vector3 size;
		public int sortingOrder;

		public Bounds bounds { get { return new Bounds { center = transform.position, size = size }; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam)
						return cam;
				}
				return null;
			}
		}

		// orthographic, centred on (0, 0), 5 world units from the centre to the top
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Only the Screen size is used here; the camera's position and projection are ignored.
			// Unity maps the point through this camera's transform and projection.
			float unit = 10f / Screen.height;
			return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
		}
	}

	public abstract class GUIElement : Component
	{
		public abstract Rect GetScreenRect();

		public bool HitTest(Vector3 point)
		{
			return GetScreenRect().Contains(point);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;

		// centred on its place: fontSize pixels high a line, 0.6 fontSize wide a character
		public override Rect GetScreenRect()
		{
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max(longest, line.Length);
			float width = 0.6f * fontSize * longest;
			float height = fontSize * lines.Length;
			float x = transform.position.x * Screen.width + pixelOffset.x;
			float y = transform.position.y * Screen.height + pixelOffset.y;
			return new Rect(x - width / 2, y - height / 2, width, height);
		}
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Texture texture;

		public override Rect GetScreenRect()
		{
			Rect r = pixelInset;
			r.x += transform.position.x * Screen.width;
			r.y += transform.position.y * Screen.height;
			return r;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;

		public void Play()
		{
			if (clip && !mute && AudioListener.volume != 0)
				Console.WriteLine("play " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity returns the zero vector when the
		/// magnitude is too small.
		/// </summary>
		public Vector2 normalized { get { return this * (1 / magnitude); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		// pixels, set by the host
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow }

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return Engine.touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return key != KeyCode.None && key == Engine.key;
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			Engine.prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.next = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.next = Engine.scenes.GetAt(index).Key;
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// This does nothing here and returns nothing. Unity's version unloads unreferenced assets
		/// and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}
}
