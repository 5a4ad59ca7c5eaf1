// The host side of the Unity engine stand-in, which example/ drives in Unity's place: the loaded scene,
// the frame loop (0.02 s of game time a frame), messages, coroutines, and the input of one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static public class Player
	{
		public const float step = 0.02f;
		static public List<GameObject> scene = new List<GameObject>();
		static public Action<string> build;
		static public string level;
		static public bool quit;
		static public Vector2? tap;
		static public Vector2? press;
		static public string typed;
		static public Touch[] touches = new Touch[0];
		static internal string pending;
		static internal double clock;
		static internal List<string> drawn = new List<string>();
		static internal List<Object> dying = new List<Object>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		// Replaces the scene with the one example/ builds under this name, wakes it and plays its first frame.
		static public void Load(string name)
		{
			foreach (GameObject g in scene.ToArray())
				Remove(g);
			routines.Clear();
			dying.Clear();
			level = name;
			Console.WriteLine("scene " + name);
			build(name);
			foreach (MonoBehaviour b in Behaviours(false))
				Wake(b);
			Frame();
		}

		static public void Frame()
		{
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours(false))
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			if (Time.timeScale != 0)
			{
				// FixedUpdate runs exactly once per frame on the fixed 0.02 s step, unlike Unity,
				// where frame lengths vary and a frame may run FixedUpdate zero or several times.
				foreach (MonoBehaviour b in Behaviours(true))
					Call(b, "FixedUpdate", null);
				foreach (GameObject g in scene.ToArray())
				{
					Rigidbody body = g.GetComponent<Rigidbody>();
					if (body != null && g.activeInHierarchy)
						body.velocity = body.velocity * Mathf.Clamp01(1 - body.drag * step);
				}
			}
			foreach (MonoBehaviour b in Behaviours(true))
				Call(b, "Update", null);
			foreach (Routine r in routines.ToArray())
				if (clock >= r.until - 1e-6)
					Step(r);
			foreach (MonoBehaviour b in Behaviours(true))
				Call(b, "LateUpdate", null);
			drawn.Clear();
			GUI.tapped = false;
			foreach (MonoBehaviour b in Behaviours(true))
			{
				GUI.matrix = Matrix4x4.identity;
				Call(b, "OnGUI", null);
			}
			foreach (Object o in dying.ToArray())
			{
				if (o is GameObject)
					Remove((GameObject)o);
				else if (!o.destroyed)
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			dying.Clear();
			if (pending != null)
			{
				string next = pending;
				pending = null;
				tap = null;
				press = null;
				typed = null;
				touches = new Touch[0];
				Load(next);
			}
		}

		// Sends a message to each script on the object, as SendMessage and the physics messages do.
		static public void Send(GameObject target, string message, object argument)
		{
			// A message that no script answers is silently ignored, unlike Unity's SendMessage,
			// which by default logs an error when no receiver is found.
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour && !c.dying)
					Call((MonoBehaviour)c, message, argument);
		}

		// Prints what the last frame's OnGUI drew, then each active object.
		static public void Show()
		{
			foreach (string line in drawn)
				Console.WriteLine(line);
			foreach (GameObject g in scene)
			{
				if (!g.activeInHierarchy)
					continue;
				string line = "object " + g.name + " " + g.transform.position + " " + g.transform.eulerAngles;
				LineRenderer lr = g.GetComponent<LineRenderer>();
				if (lr != null)
				{
					line += " points";
					foreach (Vector3 p in lr.points)
						line += " " + p;
				}
				Console.WriteLine(line);
			}
		}

		static internal GameObject Clone(GameObject original)
		{
			GameObject g = new GameObject(original.name + "(Clone)");
			g.tag = original.tag;
			g.activeSelf = original.activeSelf;
			g.transform.position = original.transform.position;
			g.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = g;
				g.components.Add(copy);
			}
			// Awake runs even when the copy is inactive, unlike Unity, whose Instantiate does not
			// wake scripts on an inactive object.
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour)
					Wake((MonoBehaviour)c);
			return g;
		}

		static internal void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (r.owner == null)
			{
				routines.Remove(r);
				return;
			}
			try
			{
				if (!r.body.MoveNext())
				{
					routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(r);
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
				return;
			}
			// Any yielded value other than WaitForSeconds, null included, resumes on the next
			// frame; Unity gives other yield instructions, such as WaitForEndOfFrame or a nested
			// coroutine, their own timing.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = clock + (wait == null ? 0 : wait.seconds);
		}

		static void Wake(MonoBehaviour b)
		{
			Call(b, "Awake", null);
			Call(b, "Main", null);
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && !c.dying && (!started || ((MonoBehaviour)c).started))
							found.Add((MonoBehaviour)c);
			return found;
		}

		static void Call(MonoBehaviour b, string message, object argument)
		{
			if (b.destroyed || b.dying)
				return;
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { argument });
				if (result is IEnumerator)
					Run(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			g.transform.parent = null;
			scene.Remove(g);
		}
	}
}
