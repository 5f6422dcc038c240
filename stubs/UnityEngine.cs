// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, and
// Engine.Step, with which a host runs frames. No rendering, sound, rotation or collision detection:
// the host delivers physics events with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }

		// Runs one frame of the given length (scaled by Time.timeScale).
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Here Awake is skipped for a disabled behaviour and runs only once it is enabled,
			// whereas Unity calls Awake on a disabled script of an active object.
			Each(b => { if (!b.awoken) { b.awoken = true; b.Call("Awake", null); } });
			Each(b => { if (!b.started) { b.started = true; if (b.Call("Start", null) is IEnumerator e) Run(b, e); } });
			Phase("Update");
			foreach (var r in routines.ToArray())
				if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wake && r.owner.gameObject.active) Advance(r);
			Phase("LateUpdate");
			GUI.shown.Clear();
			Each(b => { GUI.matrix = Matrix4x4.identity; if (b.started) b.Call("OnGUI", null); });
			foreach (var go in objects.ToArray())
				if (go.active && go.rigidbody != null && !go.rigidbody.isKinematic) go.transform.position += go.rigidbody.velocity * Time.deltaTime;
			GameObject gone;
			while ((gone = objects.FirstOrDefault(o => o.destroyAt <= Time.time)) != null) Remove(gone);
			Input.keys.Clear();
			Input.click = false;
		}

		static void Phase(string message) => Each(b => { if (b.started) b.Call(message, null); });

		static void Each(Action<MonoBehaviour> call)
		{
			foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
				if (b.enabled && b.gameObject.active && objects.Contains(b.gameObject)) call(b);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			routines.Add(new Routine { owner = owner, body = body });
			Advance(routines.Last());
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits for Time.time.
		static void Advance(Routine r)
		{
			r.frame = frame;
			if (!r.body.MoveNext()) routines.Remove(r);
			else r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static List<GameObject> Children(GameObject go) => objects.Where(o => o.transform.parent == go.transform).ToList();

		static void Remove(GameObject go)
		{
			objects.Remove(go);
			go.SendMessage("OnDestroy");
			foreach (var child in Children(go)) Remove(child);
		}
	}

	public class Object
	{
		public string name;

		// Clones a prefab into the scene, active, with copies of its components.
		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			// The clone here is always active and gets no children, whereas Unity keeps the
			// original's active state and copies its whole hierarchy.
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			clone.transform.position = source.transform.position;
			clone.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				clone.components.Add(copy);
			}
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		/// <summary>
		/// Works on GameObjects only, and a component throws on the cast, whereas Unity's Destroy
		/// can also remove a single component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => ((GameObject)obj).destroyAt = Math.Min(((GameObject)obj).destroyAt, Time.time + t);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();
		internal float destroyAt = float.PositiveInfinity;
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		public bool active
		{
			get => isActive;
			set
			{
				if (isActive && !value)
					foreach (var b in components.OfType<MonoBehaviour>().Where(b => b.awoken)) b.Call("OnDisable", null);
				// Reactivating sends no OnEnable here, unlike Unity.
				isActive = value;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			Engine.Children(this).ForEach(child => child.SetActiveRecursively(state));
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Calls the method on every behaviour of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour takes is dropped silently here; Unity's default
			// SendMessage logs an error for it.
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName, object value = null) => Engine.Run(this, (IEnumerator)Call(methodName, value));

		// Calls a method by name, public or private; as in Unity, an exception in it is logged and
		// the frame goes on.
		internal object Call(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException.GetType().Name + " in " + GetType().Name + "." + methodName);
				return null;
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set { var p = position; parentTransform = value; position = p; }
		}

		/// <summary>
		/// These are fixed world axes that ignore rotation, unlike Unity, where they follow the
		/// transform's rotation.
		/// </summary>
		public Vector3 up => Vector3.up;
		public Vector3 forward => Vector3.forward;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;

		// ForceMode.Force for one physics step (0.02 s) on a mass of 1.
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force * 0.02f;
		public void AddTorque(Vector3 torque) => angularVelocity += torque * 0.02f;
	}

	public enum ForceMode { Force }

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		// Whether the ray meets this collider's box within distance.
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float near = 0, far = distance;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = transform.position[i] - size[i] / 2, hi = lo + size[i];
				if (d == 0) { if (o < lo || o > hi) return false; continue; }
				near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
				far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
			}
			return near <= far;
		}
	}

	public class Collision { public Collider collider; }
	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { }

	/// <summary>
	/// Does nothing here; Unity stops the two colliders from colliding.
	/// </summary>
	public static class Physics { public static void IgnoreCollision(Collider a, Collider b) { } }

	// Orthographic: half the screen height is 5 world units, centred on the camera.
	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Where(o => o.active && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public static Camera mainCamera => main;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 10f / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y)), direction = Vector3.forward };
	}

	// The host sets the held buttons, this frame's keys and a click at mousePosition.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool click;
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public enum KeyCode { O }

	public static class Time { public static float deltaTime, time, timeScale = 1; }

	public static class Screen { public static int width = 960, height = 600; public static bool showCursor, lockCursor; }

	public static class Application
	{
		public static string loadedLevelName = "", url;

		/// <summary>
		/// Empties the object list at once, sends no OnDestroy and builds no scene; Unity destroys
		/// the old scene's objects with OnDestroy and loads the named scene's own objects.
		/// </summary>
		public static void LoadLevel(string name) { Engine.objects.Clear(); loadedLevelName = name; }

		public static void OpenURL(string address) => url = address;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Kept in memory for the run only; Unity saves PlayerPrefs between runs.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float minDistance, volume = 1;
		/// <summary>
		/// isPlaying stays true for good here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class AudioListener { public static bool pause; public static float volume = 1; }

	public class GUIStyle { }

	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(); }

	// Draws nothing: the texts of the last frame's OnGUI are kept in shown.
	public static class GUI
	{
		public static readonly List<string> shown = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		static Vector3 group;

		public static void Label(Rect position, string text, GUIStyle style = null) => Show(text);
		public static void Label(Rect position, Texture2D image) { }
		public static void Box(Rect position, string text) => Show(text);
		public static void DrawTexture(Rect position, Texture2D image) { }
		public static void BeginGroup(Rect position) => group = new Vector3(position.x, position.y);
		public static void EndGroup() => group = Vector3.zero;

		// True when this frame's click falls in the rect (GUI y runs down).
		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Show(text);
			float x = Input.mousePosition.x / matrix.scale.x - group.x - position.x;
			float y = (Screen.height - Input.mousePosition.y) / matrix.scale.y - group.y - position.y;
			return Input.click && x >= 0 && x < position.width && y >= 0 && y < position.height;
		}

		static void Show(string text) { if (text != "") shown.Add(text); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Matrix4x4
	{
		internal Vector3 scale;
		public static Matrix4x4 identity => Scale(Vector3.one);
		public static Matrix4x4 Scale(Vector3 v) => new Matrix4x4 { scale = v };
	}

	public struct Quaternion { public static Quaternion identity => new Quaternion(); }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public void Normalize() => this = magnitude > 1e-5f ? this * (1 / magnitude) : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color white => new Color(1, 1, 1);

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
