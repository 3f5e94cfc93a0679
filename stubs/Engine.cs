// Stand-in for the Unity engine: the objects and services that the scripts call, and Engine.Frame,
// which plays one frame as the engine would. Nothing is simulated (physics, rendering, sound, touch
// screen, accelerometer): components keep what the scripts set, and the host sets the input.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies the original component's game object and its components (not its children).
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)");
			foreach (Component c in from.components.Where(c => !(c is Transform)))
				copy.Attach((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) { return all.Find(g => g.activeSelf && g.name == name); }
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Unity runs Awake inside AddComponent on an active object. Here Awake waits for the next
		/// Engine.Frame, so fields set right after AddComponent are already in place when it runs.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
		public Component GetComponent(System.Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// Calls the method on each behaviour of this object that has it.
		public void SendMessage(string methodName, object value)
		{
			// Unity's SendMessage reports an error by default when no behaviour has the method;
			// this stub simply calls nothing, so hitting the cup passes quietly.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName, value);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				b.awoken = b.started = false;
				Engine.behaviours.Add(b);
			}
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal bool live { get { return enabled && gameObject.activeSelf; } }

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
		public void StartCoroutine_Auto(IEnumerator routine) { Engine.Resume(routine); }
	}

	// Scale is kept but not passed on to children.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 move = new Vector3(x, y, z);
			position = position + (relativeTo == Space.Self ? rotation * move : move);
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.GetValueOrDefault(propertyName); }
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Unity's material getter hands each renderer its own copy on first use; this field
		/// returns the very object that was assigned.
		/// </summary>
		public Material material;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// torque sums what AddTorque was given.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, torque;
		public bool isKinematic, useGravity = true;
		public void AddTorque(Vector3 value) { torque = torque + value; }
	}

	// Play records the clip in played.
	public class AudioSource : Component
	{
		public static List<AudioClip> played = new List<AudioClip>();
		public float volume = 1;
		public AudioClip clip;
		public void Play() { played.Add(clip); }
	}

	public class Collision
	{
		public Transform transform;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host sets what the device reports.
	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		public static Touch[] touches = new Touch[0];
		public static List<string> keysDown = new List<string>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		/// <summary>
		/// The step is fixed at 0.02 s, so 50 frames always make one second; Unity measures each
		/// frame's real time instead.
		/// </summary>
		public static float deltaTime = 0.02f, time;
	}

	// Label records the labels of the current frame.
	public static class GUI
	{
		public static List<(Rect rect, string text)> labels = new List<(Rect, string)>();
		public static void Label(Rect position, string text) { labels.Add((position, text)); }
	}

	public static class Engine
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		public static void Reset()
		{
			GameObject.all.Clear();
			behaviours.Clear();
			routines.Clear();
			GUI.labels.Clear();
			AudioSource.played.Clear();
			Input.acceleration = Input.mousePosition = new Vector3();
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Time.time = 0;
		}

		// Awake for behaviours added since the last frame, Start before a behaviour's first Update,
		// Update, the coroutines whose wait has run out, then OnGUI. Inactive objects and disabled
		// behaviours are skipped.
		public static void Frame()
		{
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list.Where(b => !b.awoken && b.gameObject.activeSelf))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in list.Where(b => !b.started && b.live))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in list.Where(b => b.started && b.live))
				Call(b, "Update");
			foreach (var r in routines.Where(r => r.at <= Time.time).ToArray())
			{
				routines.Remove(r);
				Resume(r.routine);
			}
			GUI.labels.Clear();
			foreach (MonoBehaviour b in list.Where(b => b.started && b.live))
				Call(b, "OnGUI");
			Time.time += Time.deltaTime;
		}

		// Runs the routine to its next yield, and keeps it until its wait runs out.
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
		}
	}
}
