// A plain stand-in for the Unity engine's UnityEngine API, not Unity's code: only the members that src/
// and the example call, doing plain work so that the scripts run here. Host.cs holds its player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public void Normalize() { if (magnitude > 0) this = this * (1 / magnitude); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			return way.magnitude <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / way.magnitude);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		/// <summary>Turns about y toward forward, then tilts about x, with y kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
			return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
		public static int Clamp(int value, int min, int max) => Math.Min(Math.Max(value, min), max);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Abs(float f) => Math.Abs(f);
	}

	/// <summary>Seeded anew by each Host.Reset, so that runs repeat.</summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);
		/// <summary>
		/// Unity's float Range can return max, but NextDouble stays below 1, so max never comes out
		/// here. The generator is also seeded with 1, so the same calls give the same numbers.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool showCursor = true, lockCursor;
	}

	public enum KeyCode { A, D, I, P, S, W, Escape }

	/// <summary>The host sets what is held, what went down this frame and the left button.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool fire;
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	/// <summary>Records the level that the code asks for; the host loads it.</summary>
	public static class Application
	{
		public static int loadedLevel;
		public static string requested;
		public static void LoadLevel(string name) => requested = name;
		public static void LoadLevel(int index) => requested = index.ToString();
	}

	public class UnityException : Exception { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);

		/// <summary>Destroys a GameObject at the end of the frame.</summary>
		public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Public GUIStyle and GUISkin fields start as new instances, as the inspector gives them.</summary>
		internal Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (FieldInfo field in type.GetFields())
				if ((field.FieldType == typeof(GUIStyle) || field.FieldType == typeof(GUISkin)) && field.GetValue(component) == null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Host.Call(component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Searches only Host.scene, so objects taken out with Host.Remove are not found.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.Find(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.Find(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.FindAll(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			gameObject.SendMessage(methodName, value, options);
	}

	/// <summary>Position follows the parent; rotation and scale are the object's own.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		/// Adds only the parent's world position. Unlike Unity, a parent's rotation and scale
		/// neither turn nor scale its children.
		/// </summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>The player loop calls its Start, Update, OnGUI and the other messages by name.</summary>
	public class MonoBehaviour : Behaviour { }

	/// <summary>A box of its transform's localScale around its position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>Moves its object by velocity every frame.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Quaternion rotation => transform.rotation;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest box that the ray doesn't start inside.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (Collider collider in Host.All<Collider>())
			{
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float from = origin[i] - collider.transform.position[i], half = Math.Abs(collider.transform.localScale[i]) / 2;
					inside &= Math.Abs(from) < half;
					if (direction[i] == 0)
					{
						if (Math.Abs(from) >= half)
							far = -1;
						continue;
					}
					float t1 = (-half - from) / direction[i], t2 = (half - from) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = collider, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>A perspective camera with a vertical field of view of 60 degrees.</summary>
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float half = position.z * (float)Math.Tan(Math.PI / 6);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * half * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * half, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	/// <summary>A blank placeholder: only its name.</summary>
	public class Texture2D : Object { }

	/// <summary>A blank placeholder: only its name.</summary>
	public class AudioClip : Object { }

	/// <summary>Plays nothing: what it plays goes to Host.sounds by name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// Records the clip name in Host.sounds in place of audio. isPlaying stays true once set,
		/// where Unity's turns false when the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Host.sounds.Add(clip?.name);
		}

		public void PlayOneShot(AudioClip clip) => Host.sounds.Add(clip?.name);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.sounds.Add(clip?.name);
	}

	/// <summary>Keeps the name of the clip it last played.</summary>
	public class Animation : Behaviour
	{
		private string playing;
		/// <summary>
		/// Only stores the name, so IsPlaying stays true for it until the next Play. Unity's Play
		/// returns a bool and plays a clip.
		/// </summary>
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class GUITexture : Behaviour
	{
		public Color color;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public enum TextAnchor { MiddleCenter }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus) => GUI.Record("box", position, text);
	}

	public class GUISkin { }

	public enum EventType { Repaint }

	/// <summary>One GUI pass a frame, and it paints.</summary>
	public class Event
	{
		/// <summary>
		/// Every OnGUI call sees a Repaint event. Unity also calls OnGUI for layout and input
		/// events, so code that branches on the event type runs only its Repaint path here.
		/// </summary>
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	/// <summary>Records what each OnGUI pass draws in Host.drawn, with screen rects; a button is
	/// clicked when the host names its text or texture.</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		private static readonly Stack<Vector2> origins = new Stack<Vector2>();
		private static Vector2 origin;

		internal static void Record(string kind, Rect position, string text) =>
			Host.drawn.Add(new Drawn(kind, new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height), text));

		public static void Label(Rect position, string text, GUIStyle style = null) => Record("label", position, text);
		public static void Label(Rect position, Texture2D image) => Record("texture", position, image?.name);
		public static void DrawTexture(Rect position, Texture2D image) => Record("texture", position, image?.name);

		public static string TextArea(Rect position, string text, GUIStyle style = null)
		{
			Record("textarea", position, text);
			return text;
		}

		/// <summary>
		/// True only in the frame whose Host.click equals this text, and Host.Clicked then clears
		/// it. So one click reaches the first matching button only, and no mouse press is involved
		/// as in Unity.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Record("button", position, text);
			return Host.Clicked(text);
		}

		public static bool Button(Rect position, Texture2D image)
		{
			Record("button", position, image?.name);
			return Host.Clicked(image?.name);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("window", clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		public static void BeginGroup(Rect position) => BeginScrollView(position, new Vector2(), position);
		public static void EndGroup() => origin = origins.Pop();

		/// <summary>
		/// Shifts the origin by the position minus the scroll offset. Unlike Unity, it ignores
		/// viewRect and does no clipping or scrollbars.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			origins.Push(origin);
			origin = new Vector2(origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() => EndGroup();
	}
}
