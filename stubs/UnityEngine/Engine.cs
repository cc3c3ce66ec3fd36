// Stand-in for the Unity engine's player loop, as the host side drives it: scenes and prefabs are
// registered builders (the engine's scene files are not written), frames are run by the host, a
// frame is 1/60 s of game time, and taps and animation events come from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		private const int framesPerSecond = 60;

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int resumeFrame;
		}

		private class Call
		{
			public GameObject target;
			public string method;
			public int dueFrame;
		}

		private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static readonly List<GameObject> live = new List<GameObject>();
		private static readonly List<string> loaded = new List<string>();
		private static readonly List<(string name, LoadSceneMode mode)> pendingLoads = new List<(string, LoadSceneMode)>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<Call> calls = new List<Call>();
		private static List<Component> pendingAwake;
		private static string buildingScene;
		private static GameObject tapTarget;
		private static int frame;

		/// <summary>
		/// The live objects, in the order they were made.
		/// </summary>
		public static IReadOnlyList<GameObject> objects
		{
			get { return live.ToArray(); }
		}

		/// <summary>
		/// The loaded scenes: the last one loaded alone, then the added ones that still hold an
		/// object.
		/// </summary>
		public static IReadOnlyList<string> scenes
		{
			get { return loaded.Where((scene, i) => i == 0 || live.Any(obj => obj.scene == scene)).ToArray(); }
		}

		public static void registerScene(string name, Action builder)
		{
			sceneBuilders[name] = builder;
		}

		public static void registerPrefab(string path, Action<GameObject> builder)
		{
			prefabs[path] = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { builder = builder };
		}

		/// <summary>
		/// Removes every object, scene, routine, pending call and saved preference, for a fresh start.
		/// </summary>
		public static void reset()
		{
			live.Clear();
			loaded.Clear();
			pendingLoads.Clear();
			routines.Clear();
			calls.Clear();
			tapTarget = null;
			frame = 0;
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// The player taps the object: only an active one with an enabled BoxCollider2D gets
		/// OnMouseDown, in the next frame, which this runs. The tap is that frame's mouse-button-down.
		/// </summary>
		public static bool tap(GameObject target)
		{
			BoxCollider2D collider = target.GetComponent<BoxCollider2D>();
			bool taken = !target.destroyed && target.activeSelf && collider != null && collider.enabled;
			tapTarget = taken ? target : null;
			Input.down = true;
			Input.position = target.transform.position;
			runFrame();
			return taken;
		}

		public static void run(float seconds)
		{
			int count = frames(seconds);
			for (int i = 0; i < count; i++)
			{
				runFrame();
			}
		}

		public static void runFrame()
		{
			var loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach (var load in loads)
			{
				loadNow(load.name, load.mode);
			}

			Component[] components = live.Where(obj => obj.activeSelf).SelectMany(obj => obj.components).ToArray();
			foreach (Component component in components.Where(c => !c.started))
			{
				if (!component.gameObject.destroyed)
				{
					component.started = true;
					component.start();
				}
			}

			GameObject tapped = tapTarget;
			tapTarget = null;
			tapped?.SendMessage("OnMouseDown");

			foreach (Component component in components)
			{
				if (component.started && !component.gameObject.destroyed && component.gameObject.activeSelf)
				{
					component.call("Update");
				}
			}

			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed)
				{
					routines.Remove(routine);
				}
				else if (frame >= routine.resumeFrame)
				{
					step(routine);
				}
			}

			foreach (Call call in calls.ToArray())
			{
				if (call.target.destroyed)
				{
					calls.Remove(call);
				}
				else if (frame >= call.dueFrame)
				{
					calls.Remove(call);
					call.target.SendMessage(call.method);
				}
			}

			Input.down = false;
			frame++;
		}

		private static int frames(float seconds)
		{
			return Math.Max(1, (int)Math.Ceiling(seconds * framesPerSecond - 0.001));
		}

		internal static void requestLoad(string name, LoadSceneMode mode)
		{
			pendingLoads.Add((name, mode));
		}

		private static void loadNow(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject obj in live.ToArray())
				{
					if (obj.transform.parent == null && !obj.keep)
					{
						obj.destroy();
					}
				}
				loaded.Clear();
			}
			loaded.Remove(name);
			loaded.Add(name);
			Console.WriteLine("scene: " + name);
			if (sceneBuilders.TryGetValue(name, out Action builder))
			{
				buildingScene = name;
				build(builder);
				buildingScene = null;
			}
		}

		/// <summary>
		/// Objects made while a scene or prefab is built get their Awake after the whole build, as
		/// from a scene file whose fields are already set.
		/// </summary>
		private static void build(Action builder)
		{
			pendingAwake = new List<Component>();
			builder();
			List<Component> made = pendingAwake;
			pendingAwake = null;
			foreach (Component component in made)
			{
				if (!component.gameObject.destroyed)
				{
					component.awake();
				}
			}
		}

		internal static GameObject instantiate(GameObject prefab)
		{
			GameObject copy = null;
			build(() =>
			{
				copy = new GameObject(prefab.name);
				prefab.builder(copy);
			});
			return copy;
		}

		internal static void add(GameObject obj)
		{
			obj.scene = buildingScene ?? loaded.FirstOrDefault();
			live.Add(obj);
		}

		internal static void remove(GameObject obj)
		{
			live.Remove(obj);
		}

		internal static void added(Component component)
		{
			if (pendingAwake != null)
			{
				pendingAwake.Add(component);
			}
			else
			{
				component.awake();
			}
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			step(routine);
		}

		private static void step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeFrame = frame + frames(wait == null ? 0f : wait.seconds);
		}

		internal static void schedule(GameObject target, string method, float seconds)
		{
			calls.Add(new Call { target = target, method = method, dueFrame = frame + frames(seconds) });
		}
	}
}
