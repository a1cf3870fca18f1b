// Stand-in for the Unity engine (not Unity's code): the level's objects and the frame loop that calls
// the scripts, stepped by the example host and the tests, 0.02 s a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;

		/// <summary>The host's builder for each level, called when that level loads.</summary>
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();

		/// <summary>The GUI.Label texts of the last frame.</summary>
		public static readonly List<string> labels = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int? levelToLoad;
		static int frame;

		internal record Invocation(MonoBehaviour behaviour, string method, float due);

		internal record Routine(MonoBehaviour behaviour, IEnumerator steps)
		{
			public float wakeTime;
			public int wakeFrame;
		}

		/// <summary>Every object of the level, active or not.</summary>
		public static IReadOnlyList<GameObject> all => objects;

		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			labels.Clear();
			levels.Clear();
			levelToLoad = null;
			Time.timeScale = 1;
			Time.time = 0;
			Time.deltaTime = 0;
			Application.loadedLevel = 0;
			Application.quitCalled = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.mousePosition = default;
			Input.Clear();
		}

		/// <summary>An object kept out of play until it is cloned by Instantiate.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

		public static void Step()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// Unlike Unity, no Awake or OnEnable is ever called here; Start is the first message a
			// script gets.
			foreach (var behaviour in Behaviours().Where(b => !b.started && b.enabled))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			if (Time.timeScale > 0)
			{
				// These run exactly once a frame for any timeScale above zero, whereas Unity runs
				// FixedUpdate as often as its fixed step fits the scaled time.
				foreach (var behaviour in Running()) Call(behaviour, "FixedUpdate");
				Physics2D.Step();
			}
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.behaviour) Call(due.behaviour, due.method);
			}
			foreach (var routine in routines.Where(r => r.wakeFrame <= frame && r.wakeTime <= Time.time).ToList())
			{
				routines.Remove(routine);
				// Unity stops the coroutines of a deactivated object and resumes coroutines after
				// Update; here they resume before Update whenever the behaviour is alive.
				if (routine.behaviour) Resume(routine);
			}
			foreach (var behaviour in Running()) Call(behaviour, "Update");
			labels.Clear();
			foreach (var behaviour in Running()) Call(behaviour, "OnGUI");
			EndFrame();
		}

		static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static IEnumerable<MonoBehaviour> Running() => Behaviours().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy);

		internal static void Resume(Routine routine)
		{
			if (!routine.steps.MoveNext()) return;
			routine.wakeFrame = frame + 1;
			routine.wakeTime = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(routine);
		}

		internal static void Call(Component target, string name, params object[] args)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					args.Select(a => a.GetType()).ToArray());
			// A script's exception escapes Step and ends the frame here, whereas Unity logs it and
			// goes on.
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			// Unlike Unity, child objects are not cloned.
			foreach (var component in source.components.Where(c => c is not Transform))
			{
				var clone = copy.Add(component.Copy());
				if (clone is Behaviour behaviour) behaviour.started = false;
			}
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		static void EndFrame()
		{
			Input.Clear();
			foreach (var target in destroyQueue.ToList())
			{
				if (target is GameObject gameObject) Remove(gameObject);
				else if (target is Component component && component.gameObject.components.Remove(component)) component.destroyed = true;
			}
			destroyQueue.Clear();
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				foreach (var gameObject in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(gameObject);
				Application.loadedLevel = level;
				if (levels.TryGetValue(level, out var build)) build();
			}
		}

		/// <summary>Takes the object and its children out of the level, calling OnDisable on its enabled behaviours.</summary>
		static void Remove(GameObject gameObject)
		{
			if (gameObject.destroyed) return;
			foreach (var child in gameObject.transform.children.ToList()) Remove(child.gameObject);
			// Unity would also call OnDestroy on removal; this stub never does.
			if (gameObject.activeInHierarchy)
				foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled)) Call(behaviour, "OnDisable");
			gameObject.destroyed = true;
			gameObject.components.ForEach(c => c.destroyed = true);
			gameObject.transform.parent = null;
			objects.Remove(gameObject);
			invokes.RemoveAll(i => i.behaviour.destroyed);
			routines.RemoveAll(r => r.behaviour.destroyed);
		}
	}
}
