// A plain stand-in for the Unity engine: only what src/ calls, and the host's player loop (Engine).
// Nothing is drawn: what a device would show or sound is written as a line to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		/// <summary>
		/// Only eulerAngles is kept, as a plain field. Unity's Quaternion stores x, y, z and w and
		/// works eulerAngles out as a property.
		/// </summary>
		public Vector3 eulerAngles;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The clone is always made active here, while Unity's Instantiate keeps the original's
			// active state.
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here, because the end-of-frame unload casts to
		/// GameObject. Unity's Destroy can also remove a single component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.time + t));

		public static T FindObjectOfType<T> () where T : Object =>
			Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

		// A destroyed object, or a component of a destroyed GameObject, equals null.
		public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals(o);
		public override int GetHashCode () => base.GetHashCode();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;
		public bool CompareTag (string value) => tag == value;

		public T AddComponent<T> () where T : Component
		{
			// Awake and Start wait for the next Engine.Step here, while Unity calls Awake inside
			// AddComponent on an active object.
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T> () where T : class =>
			GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (Behaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

		// A copy with its tag, its components' field values and its children; Awake and Start run anew.
		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in components.Where(c => c != transform))
			{
				Component k = c.Copy();
				k.gameObject = copy;
				if (k is Behaviour b)
					b.awoken = b.started = false;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T>();
		internal virtual Component Copy () => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate (float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
		public void LookAt (Transform target) => LookAt(target.position);

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - position;
			float yaw = MathF.Atan2(d.x, d.z) * 180 / MathF.PI;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI;
			rotation.eulerAngles = new Vector3(pitch, yaw, 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		// Calls a method of this script by name; one that returns IEnumerator runs as a coroutine.
		internal bool Call (string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return false;
			if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine)
				Engine.Resume(this, routine);
			return true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) => Console.WriteLine(message);
		public void Invoke (string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
		public void CancelInvoke (string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		public void StartCoroutine (string methodName) => Call(methodName);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		public static void Label (Rect position, string text) => Console.WriteLine(text);
	}

	public class GUIText : Behaviour { }

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range (int min, int max) => random.Next(min, max);
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];
		public static bool GetMouseButton (int button) => mouseButtons[button];
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		/// <summary>
		/// Screen and world points are the same here, while Unity projects them through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 position) => position;
		public Vector3 ScreenToWorldPoint (Vector3 position) => position;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		/// <summary>
		/// Any parameter name is accepted here and a trigger stays set. Unity warns about undefined
		/// parameters and clears a trigger once a transition uses it.
		/// </summary>
		public void SetBool (string name, bool value) => parameters[name] = value ? 1 : 0;
		public void SetTrigger (string name) => parameters[name] = 1;
		public float GetFloat (string name) => parameters.GetValueOrDefault(name);
		public bool GetBool (string name) => GetFloat(name) != 0;

		internal override Component Copy ()
		{
			Animator copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, float>(parameters);
			return copy;
		}
	}

	// There is no navigation mesh: the agent walks straight to its destination.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		bool hasPath, stopped;
		Vector3 target;

		public Vector3 destination
		{
			get => target;
			set { target = value; hasPath = true; }
		}

		public float remainingDistance => hasPath ? (target - transform.position).magnitude : 0;
		public void Stop (bool stopUpdates) => stopped = true;
		public void Resume () => stopped = false;

		void Update ()
		{
			float step = speed * Engine.frameTime, left = remainingDistance;
			if (!stopped && left > 0)
				transform.position = left <= step ? target : transform.position + (target - transform.position) * (step / left);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// isPlaying never turns back to false here, unlike Unity, where it drops when the clip
		/// ends.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine("Sound: " + clip.name);
		}

		public void PlayOneShot (AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public static class Resources
	{
		static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		// Assets are not rebuilt: each path gives one blank, inactive GameObject named after its last part.
		public static Object Load (string path)
		{
			if (!loaded.TryGetValue(path, out GameObject asset) || asset == null)
			{
				loaded[path] = asset = new GameObject(path.Split('/').Last());
				asset.SetActive(false);
			}
			return asset;
		}
	}

	// The host's part: Unity's player loop, one frame of 0.02 s a Step.
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts a fixed 0.02 s here, while Unity's frame time varies.
		/// </summary>
		internal const float frameTime = 0.02f;
		static int frame;
		internal static float time => frame * frameTime;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(Behaviour owner, IEnumerator routine, float due)> coroutines = new List<(Behaviour, IEnumerator, float)>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();

		static List<Behaviour> Scripts () => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
		static bool Due (float due) => due <= time + frameTime / 2;

		// Runs a coroutine on to its next yield: WaitForSeconds waits that long, anything else one frame.
		internal static void Resume (Behaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : frameTime)));
		}

		public static void Step ()
		{
			foreach (Behaviour b in Scripts().Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake");
			}
			foreach (Behaviour b in Scripts().Where(b => b.awoken && b.enabled && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (Behaviour b in Scripts().Where(b => b.started && b.enabled))
				b.Call("Update");
			foreach (var i in invokes.Where(i => Due(i.due)).ToList())
				if (invokes.Remove(i) && i.owner != null)
					i.owner.Call(i.method);
			foreach (var c in coroutines.Where(c => Due(c.due)).ToList())
				if (coroutines.Remove(c) && c.owner != null && c.owner.gameObject.activeInHierarchy)
					Resume(c.owner, c.routine);
			foreach (Behaviour b in Scripts().Where(b => b.started && b.enabled))
				b.Call("OnGUI");
			foreach (var d in destroys.Where(d => Due(d.due)).ToList())
			{
				destroys.Remove(d);
				Unload((GameObject)d.obj);
			}
			frame++;
		}

		public static void Run (float seconds)
		{
			for (int i = (int)MathF.Round(seconds / frameTime); i > 0; i--)
				Step();
		}

		// Unloads the scene: every object destroyed, pending Invokes and coroutines dropped, time back to 0.
		public static void Reset ()
		{
			objects.ToList().ForEach(Unload);
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			frame = 0;
		}

		static void Unload (GameObject g)
		{
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
			g.transform.children.ForEach(t => Unload(t.gameObject));
		}
	}
}
