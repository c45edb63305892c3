// Stand-in for the Unity engine, the host's side: it loads the scenes that the host builds and runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// the scene builders by name, in build order: index 0 is the first
		public static OrderedDictionary<string, Action> scenes = new OrderedDictionary<string, Action>();
		// the scene's objects and the kept ones
		public static List<GameObject> objects = new List<GameObject>();
		public static List<GameObject> kept = new List<GameObject>();
		public static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static string scene;
		public static bool quit;
		internal static string next;
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode key;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public double until;
		}

		static List<Routine> routines = new List<Routine>();
		static HashSet<(GameObject, GameObject)> overlaps = new HashSet<(GameObject, GameObject)>();
		static int frame;
		static double time, fixedTime;

		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!kept.Contains(go))
					Object.Destroy(go);
			overlaps.Clear();
			scene = name;
			scenes[name]();
			Console.WriteLine("load " + name);
			StartAll();
		}

		// one frame of 1/60 s with this frame's key and touches
		public static void Frame(KeyCode key, params Touch[] touches)
		{
			if (quit)
				return;
			Engine.key = key;
			Engine.touches = touches;
			frame++;
			time += Time.timeScale / 60.0;
			StartAll();
			for (fixedTime += Time.timeScale / 60.0; fixedTime >= 0.02; fixedTime -= 0.02)
			{
				Broadcast("FixedUpdate");
				Step();
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner)
					routines.Remove(r);
				else if (r.frame < frame && r.until <= time)
					Resume(r);
			if (next != null)
			{
				string name = next;
				next = null;
				Load(name);
			}
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext())
				return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frame;
			r.until = time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && c)
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void StartAll()
		{
			foreach (Component c in Live())
				if (!c.started)
				{
					c.started = true;
					Send(c, "Start");
				}
		}

		static List<Component> Live()
		{
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects)
				live.AddRange(go.components);
			return live;
		}

		static void Broadcast(string message)
		{
			foreach (Component c in Live())
				if (c.started)
					Send(c, message);
		}

		// moves the bodies by their velocity, then tells both objects of each pair that begins to overlap
		static void Step()
		{
			// Unlike Unity's 2D physics, bodies here move only by their velocity, with no gravity,
			// drag or bounce. Overlap is tested on Renderer bounds as axis-aligned boxes rather
			// than on collider shapes, and a hit only sends OnCollisionEnter2D.
			List<GameObject> solids = new List<GameObject>();
			foreach (GameObject go in objects)
			{
				if (go.rigidbody2D)
					go.transform.position += (Vector3)(go.rigidbody2D.velocity * 0.02f);
				if (go.GetComponent<Collider2D>() && go.renderer)
					solids.Add(go);
			}
			for (int i = 0; i < solids.Count; i++)
				for (int j = i + 1; j < solids.Count; j++)
				{
					GameObject a = solids[i], b = solids[j];
					if (!a.rigidbody2D && !b.rigidbody2D)
						continue;
					Bounds p = a.renderer.bounds, q = b.renderer.bounds;
					bool overlap = Math.Abs(p.center.x - q.center.x) * 2 < p.size.x + q.size.x
						&& Math.Abs(p.center.y - q.center.y) * 2 < p.size.y + q.size.y;
					if (!overlap)
						overlaps.Remove((a, b));
					else if (overlaps.Add((a, b)))
					{
						Collide(a, b);
						Collide(b, a);
					}
				}
		}

		static void Collide(GameObject go, GameObject other)
		{
			Collision2D info = new Collision2D { collider = other.GetComponent<Collider2D>() };
			foreach (Component c in go.components.ToArray())
				Send(c, "OnCollisionEnter2D", info);
		}
	}
}
