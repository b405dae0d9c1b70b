// A plain stand-in for the Unity player loop, not Unity's code: 60 frames a second, plain box physics,
// mouse messages under the cursor, and a record of what the GUI draws, for the example to drive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One thing that an OnGUI pass drew: its kind, its rect on the screen, and its text or texture name.</summary>
	public record Drawn(string kind, Rect rect, string text);

	public static class Host
	{
		public const float FrameTime = 1 / 60f;
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly List<string> sounds = new List<string>();
		public static List<Drawn> drawn = new List<Drawn>();

		/// <summary>The text or texture name of the button that the next frame's GUI pass clicks.</summary>
		public static string click;

		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static GameObject hovered;
		private static double time, sinceLevelLoad;

		/// <summary>Empties the scene and starts time, input and the random numbers anew.</summary>
		public static void Reset()
		{
			scene.Clear();
			sounds.Clear();
			drawn.Clear();
			started.Clear();
			destroyed.Clear();
			touching.Clear();
			hovered = null;
			click = Application.requested = null;
			time = sinceLevelLoad = Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.down.Clear();
			Input.fire = false;
			Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			Random.generator = new System.Random(1);
		}

		/// <summary>Runs frames for the given seconds, or until the code loads a level.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime) && Application.requested == null; i++)
				Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time = (float)(time += Time.deltaTime);
			Time.timeSinceLevelLoad = (float)(sinceLevelLoad += Time.deltaTime);
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && started.Add(script))
					Call(script, "Start");

			foreach (Rigidbody body in All<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			Collide();
			Mouse();

			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && started.Contains(script))
					Call(script, "Update");
			drawn = new List<Drawn>();
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && started.Contains(script))
					Call(script, "OnGUI");

			foreach (GameObject o in destroyed)
				Remove(o);
			destroyed.Clear();
			click = null;
			Input.down.Clear();
			Input.fire = false;
		}

		/// <summary>When two boxes start to overlap, each side gets OnTriggerEnter if either is a trigger, else OnCollisionEnter.</summary>
		private static void Collide()
		{
			Collider[] colliders = All<Collider>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!Overlap(a.transform, b.transform))
						touching.Remove((a, b));
					else if (touching.Add((a, b)))
						if (a.isTrigger || b.isTrigger)
						{
							a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
							b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
							b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
						}
				}
		}

		private static bool Overlap(Transform a, Transform b)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(a.position[i] - b.position[i]) >= (Math.Abs(a.localScale[i]) + Math.Abs(b.localScale[i])) / 2)
					return false;
			return true;
		}

		/// <summary>The MainCamera's ray under the cursor gives OnMouseOver, OnMouseExit and, on a left click, OnMouseDown.</summary>
		private static void Mouse()
		{
			GameObject over = null;
			Camera camera = GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
			if (camera != null)
			{
				Vector3 direction = camera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward) - camera.transform.position;
				direction.Normalize();
				if (Physics.Raycast(camera.transform.position, direction, out RaycastHit hit, camera.farClipPlane))
					over = hit.collider.gameObject;
			}
			if (hovered != null && hovered != over && scene.Contains(hovered))
				hovered.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
			hovered = over;
			over?.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
			if (Input.fire)
				over?.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		}

		internal static T[] All<T>() where T : Component => scene.ToArray().SelectMany(o => o.components.OfType<T>()).ToArray();
		private static MonoBehaviour[] Scripts() => All<MonoBehaviour>();

		/// <summary>Calls a message by name on the component's class or its base classes, as Unity does; an
		/// exception is logged and the frame goes on.</summary>
		internal static bool Call(Component target, string message, object value = null)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				try
				{
					method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException);
				}
				return true;
			}
			return false;
		}

		internal static bool Clicked(string text)
		{
			if (text == null || text != click)
				return false;
			click = null;
			return true;
		}

		internal static void Destroy(GameObject o) => destroyed.Add(o);

		/// <summary>Takes an object and its children out of the scene; the example keeps its prefabs so.</summary>
		public static void Remove(GameObject o)
		{
			scene.Remove(o);
			foreach (Transform child in o.transform.children)
				Remove(child.gameObject);
		}

		/// <summary>Copies a GameObject, or a component's object, with its children; the copies' fields take the
		/// originals' values, with references inside the copied objects pointed at their copies.</summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						{
							object value = field.GetValue(pair.Key);
							field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out object mapped) ? mapped : value);
						}
			return (Object)copies[original];
		}

		private static GameObject Copy(GameObject source, Dictionary<object, object> copies)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Skip(1))
				copies[component] = copy.AddComponent(component.GetType());
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = Copy(child.gameObject, copies);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}
	}
}
