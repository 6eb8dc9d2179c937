// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), written from the calls that the
// game's scripts make: objects, components and the static services. No rendering, physics or
// sound; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null) Engine.destroys.Add((obj, Time.now + t));
		}

		/// <summary>Copies the object of original with its children and components into the scene
		/// and wakes it; for a component, returns the copy's matching component.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = source.Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake();
			return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true, inScene = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Calls methodName on each script that has it; one that returns IEnumerator runs
		/// as a coroutine.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A message that no script has is dropped silently here. Unity's SendMessage, by
			// default, logs an error when no receiver exists.
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Send(methodName, value);
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		internal GameObject Copy(Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.parent = parent;
			foreach (var component in components) copy.components.Add(component.Clone(copy));
			foreach (var child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool destroyed;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Clone(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.awoken = script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield; the frames step it on.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Console.WriteLine(message);

		internal void Send(string method, params object[] args)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return;
			try
			{
				if (m.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(e.InnerException);
			}
		}
	}

	/// <summary>World position and rotation only: moving a parent does not move its children.</summary>
	public class Transform : Component
	{
		const float Deg = 180 / MathF.PI;
		public Vector3 position, eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		public Quaternion rotation
		{
			get => new Quaternion { eulerAngles = eulerAngles };
			set => eulerAngles = value.eulerAngles;
		}

		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Deg, MathF.Atan2(d.x, d.z) * Deg, 0);
		}

		/// <summary>Turns a direction by the pitch (x) and then the yaw (y) of this transform.</summary>
		public Vector3 TransformDirection(Vector3 v)
		{
			float pitch = eulerAngles.x / Deg, yaw = eulerAngles.y / Deg;
			float y = v.y * MathF.Cos(pitch) - v.z * MathF.Sin(pitch), z = v.y * MathF.Sin(pitch) + v.z * MathF.Cos(pitch);
			return new Vector3(v.x * MathF.Cos(yaw) + z * MathF.Sin(yaw), y, z * MathF.Cos(yaw) - v.x * MathF.Sin(yaw));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			float length = MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played.</summary>
		public string state;
		/// <summary>
		/// This stub only records the state name and plays no animation, unlike Unity's Animator.
		/// </summary>
		public void Play(string stateName) => state = stateName;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// This stub does nothing when asked to play. Unity's AudioSource plays its clip.
		/// </summary>
		public void Play() { }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		/// <summary>
		/// The motion is added to the position with no collision checks. Unity's
		/// CharacterController collides with the world and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing here ever moves a body by its velocity. In Unity the physics simulation does.
		/// </summary>
		public Vector3 velocity;
	}

	public class Renderer : Behaviour { }
	public class TrailRenderer : Renderer { }
	public class Camera : Behaviour { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame here lasts exactly 1/60 s scaled by timeScale, so timeScale 0 gives 0. In
		/// Unity deltaTime follows the real length of each frame.
		/// </summary>
		public static float deltaTime => Engine.FrameLength * timeScale;
		/// <summary>Scaled seconds since the run began.</summary>
		internal static double now;
	}

	/// <summary>
	/// Only two keys exist in this stub, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { P, R }

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.First(s => s.Value.name == name).Key);

		/// <summary>The scene is swapped at the end of the frame.</summary>
		public static void LoadLevel(int index) =>
			Engine.pending = Engine.scenes.ContainsKey(index) ? index : throw new ArgumentException("no scene " + index);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}
}
