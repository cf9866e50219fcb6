// Stand-in for the Unity 4 engine (not rebuilt): the small host side that plays the scene. It runs
// frames, passes on the host's clicks, touches, triggers and collisions, loads scenes and keeps the
// last GUI pass and what was printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wake;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<string> draws = new List<string>();
		internal static List<Touch> touches = new List<Touch>();
		internal static Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
		static List<Routine> routines = new List<Routine>();
		internal static MonoBehaviour guiCaller;
		internal static Vector2? click;
		internal static int? pendingLevel;
		static int scriptCalls;

		/// <summary>Everything printed, in order.</summary>
		public static List<string> Log = new List<string>();
		/// <summary>What each scene index builds; another index is not in this build.</summary>
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>The draws of the last GUI pass.</summary>
		public static List<string> Draws { get { return draws; } }

		static float time { get { return Time.frameCount * Time.deltaTime; } }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>Start once before a behaviour's first frame, then FixedUpdate, Update, coroutines and the GUI.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			for (bool startedAny = true; startedAny; )
			{
				startedAny = false;
				foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
				{
					behaviour.started = startedAny = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "FixedUpdate");
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.wake <= time + 0.0001f)
					Resume(routine);

			// The click's pass goes front to back, the lowest depth first; the drawing pass back to front.
			if (click != null)
				GuiPass(Behaviours().OrderBy(DepthOf));
			click = null;
			GuiPass(Behaviours().OrderByDescending(DepthOf));

			foreach (Object obj in destroyQueue.ToArray())
				Remove(obj);
			destroyQueue.Clear();
			if (pendingLevel != null)
				LoadLevel(pendingLevel.Value);
		}

		/// <summary>A click at a GUI point (y down), taken by the next frame's GUI pass.</summary>
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Frame();
		}

		/// <summary>A finger down at a screen point (y up) for one frame, then up for one more.</summary>
		public static void Touch(float x, float y)
		{
			touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
			Frame();
			touches[0] = new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended };
			Frame();
			touches.Clear();
		}

		/// <summary>Other's collider enters target's trigger.</summary>
		public static void Enter(GameObject target, GameObject other)
		{
			Collider collider = other.GetComponent<Collider>();
			if (collider)
				target.SendMessage("OnTriggerEnter", collider);
		}

		/// <summary>Other stays in collision with target.</summary>
		public static void Stay(GameObject target, GameObject other)
		{
			target.SendMessage("OnCollisionStay", new Collision { gameObject = other });
		}

		/// <summary>Takes the object out of the scene: what Instantiate copies into it.</summary>
		public static void MakePrefab(GameObject prefab)
		{
			Take(prefab, false);
		}

		public static void UsePrefsFile(string path)
		{
			PlayerPrefs.Load(path);
		}

		internal static void Print(string line)
		{
			Console.WriteLine(line);
			Log.Add(line);
		}

		/// <summary>Prints a change that a script makes; the host's own building is not printed.</summary>
		internal static void Report(string line)
		{
			if (scriptCalls > 0)
				Print(line);
		}

		static int DepthOf(MonoBehaviour behaviour)
		{
			int depth;
			return depths.TryGetValue(behaviour, out depth) ? depth : 0;
		}

		/// <summary>Calls the method of that name, private too, declared by the component's class or a base of it; only on active objects.</summary>
		internal static void Call(Component component, string method, object value = null)
		{
			if (component.pendingDestroy || component.gameObject.pendingDestroy || !component.gameObject.activeInHierarchy)
				return;
			for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
				if (info != null)
				{
					Script(() => info.Invoke(info.IsStatic ? null : component, info.GetParameters().Length == 0 ? null : new[] { value }));
					return;
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Resume(routine);
		}

		static void Resume(Routine routine)
		{
			if (!routine.owner || routine.owner.pendingDestroy || !(bool)Script(() => routine.steps.MoveNext()))
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait == null ? Time.deltaTime : wait.seconds);
		}

		static object Script(Func<object> run)
		{
			scriptCalls++;
			try
			{
				return run();
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally
			{
				scriptCalls--;
			}
		}

		static void GuiPass(IEnumerable<MonoBehaviour> behaviours)
		{
			draws = new List<string>();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				guiCaller = behaviour;
				Call(behaviour, "OnGUI");
			}
			guiCaller = null;
		}

		static MonoBehaviour[] Behaviours()
		{
			return scene.Where(o => o.activeInHierarchy && !o.pendingDestroy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
		}

		static void Remove(Object obj)
		{
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			GameObject gameObject = (GameObject)obj;
			Print("- " + gameObject.name);
			Take(gameObject, true);
		}

		static void Take(GameObject gameObject, bool destroy)
		{
			scene.Remove(gameObject);
			if (destroy)
			{
				gameObject.destroyed = true;
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			foreach (Transform child in gameObject.transform)
				Take(child.gameObject, destroy);
		}

		static void LoadLevel(int index)
		{
			pendingLevel = null;
			if (!Scenes.ContainsKey(index))
			{
				Print("scene " + index + " is not in this build");
				return;
			}
			foreach (GameObject gameObject in scene.Where(o => o.transform.parent == null && !o.keep).ToArray())
				Take(gameObject, true);
			Application.loadedLevel = index;
			Print("scene " + index + " loaded");
			Scenes[index]();
		}
	}
}
