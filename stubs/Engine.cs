// Stand-in for the Unity player loop and editor: the host calls that the start (example/) and the
// tests make to register scenes, run frames, press keys, click buttons and report contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameLength = 1 / 60f;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static List<(Object obj, double when)> destroys = new List<(Object, double)>();
		internal static int? pending;
		static List<Routine> routines = new List<Routine>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		/// <summary>The active objects of the scene.</summary>
		public static List<GameObject> Objects => scene.Where(g => g.activeInHierarchy).ToList();

		public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);

		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab(GameObject go) => Leave(go);

		public static void Press(KeyCode key) => Input.pressed.Add(key);

		/// <summary>Clicks the active button of that name; false when there is none.</summary>
		public static bool Click(string name)
		{
			var button = GameObject.Find(name)?.GetComponent<Button>();
			if (button == null) return false;
			try
			{
				if (button.interactable) button.onClick?.Invoke();
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		/// <summary>a touches b: a's scripts get OnTriggerEnter and OnCollisionEnter with b's collider.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			var collider = b.GetComponent<Collider>();
			a.SendMessage("OnTriggerEnter", collider);
			a.SendMessage("OnCollisionEnter", new Collision { collider = collider });
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.now += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new HashSet<KeyCode>();
			Wake();
			foreach (var s in Scripts())
				if (s.enabled && !s.started) { s.started = true; s.Send("Start"); }
			foreach (var s in Scripts())
				if (s.enabled && s.gameObject.activeInHierarchy) s.Send("Update");
			foreach (var r in routines.ToList())
			{
				if (r.frame == frame || Time.now + 1e-6 < r.until) continue;
				routines.Remove(r);
				if (!r.owner.destroyed && r.owner.gameObject.inScene) Resume(r);
			}
			foreach (var d in destroys.Where(d => d.when <= Time.now + 1e-6).ToList())
			{
				destroys.Remove(d);
				if (d.obj is GameObject g) { g.transform.parent = null; Leave(g); }
				else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			if (pending is int index)
			{
				pending = null;
				scene.ToList().ForEach(Leave);
				routines.Clear();
				destroys.Clear();
				Application.loadedLevel = index;
				scenes[index].build();
			}
		}

		/// <summary>Awake, once, for each script of an active object, enabled or not.</summary>
		internal static void Wake()
		{
			foreach (var s in Scripts())
				if (!s.awoken) { s.awoken = true; s.Send("Awake"); }
		}

		internal static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
			routines.Add(r);
		}

		internal static void Report(Exception e) => Console.Error.WriteLine(e);

		static List<MonoBehaviour> Scripts() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void Leave(GameObject g)
		{
			g.inScene = false;
			scene.Remove(g);
			g.transform.children.ForEach(c => Leave(c.gameObject));
		}
	}
}
