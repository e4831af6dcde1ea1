// Stand-in for Unity's player loop: scenes built by the host, Awake/Start/Update, Invoke, coroutines
// and deferred Destroy, run in frames of simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class UnityPlayer
	{
		public const float FrameTime = 0.02f;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static double now;
		internal static int frame;
		static bool building;

		public static string loadedLevelName { get; private set; } = string.Empty;
		public static bool quit { get; internal set; }

		/// <summary>
		/// The host's builder for a scene: it makes the scene's objects and sets their fields.
		/// </summary>
		public static void RegisterScene(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		/// <summary>
		/// Destroys every object, kept ones too, and starts the clock again.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject root in roots.ToList())
				root.DestroyNow();
			destroyQueue.Clear();
			keysDown.Clear();
			now = 0;
			frame = 0;
			quit = false;
			loadedLevelName = string.Empty;
			EventSystems.EventSystem.current.currentSelectedGameObject = null;
		}

		public static void LoadLevel(string sceneName)
		{
			Action build;
			if (!scenes.TryGetValue(sceneName, out build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded");
				return;
			}
			foreach (GameObject root in roots.Where(r => !r.keep).ToList())
				root.DestroyNow();
			loadedLevelName = sceneName;
			building = true;
			build();
			building = false;
			foreach (GameObject root in roots.ToList())
				Wake(root);
			foreach (MonoBehaviour b in Behaviours())
				StartOnce(b);
		}

		/// <summary>
		/// Calls Awake on the behaviours of an active object and its children that have not had it.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>())
			{
				if (!b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		static void StartOnce(MonoBehaviour b)
		{
			if (b.awoken && !b.started && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.started = true;
				Call(b, "Start");
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().ToList();
		}

		/// <summary>
		/// Calls a method by name, private ones too; an exception is logged and play goes on.
		/// </summary>
		internal static void Call(MonoBehaviour b, string methodName)
		{
			string key = b.GetType().FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		/// <summary>
		/// One frame: Start, Update, due invokes, coroutines, end-of-frame coroutines, then the
		/// frame's Destroy calls.
		/// </summary>
		public static void Frame()
		{
			frame++;
			now += FrameTime;
			foreach (MonoBehaviour b in Behaviours())
				StartOnce(b);
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours())
			{
				foreach (MonoBehaviour.Invocation i in b.invocations.ToList())
				{
					if (b.destroyed || !b.invocations.Contains(i) || i.due > now + 1e-6)
						continue;
					if (i.repeatRate > 0)
						i.due += i.repeatRate;
					else
						b.invocations.Remove(i);
					Call(b, i.methodName);
				}
			}
			foreach (bool endOfFrame in new[] { false, true })
			{
				foreach (MonoBehaviour b in Behaviours())
				{
					foreach (Coroutine c in b.coroutines.ToList())
					{
						if (!b.destroyed && b.coroutines.Contains(c) && c.endOfFrame == endOfFrame && frame >= c.resumeFrame && now + 1e-6 >= c.resumeAt)
							Step(b, c);
					}
				}
			}
			keysDown.Clear();
			foreach (Object o in destroyQueue.ToList())
				o.DestroyNow();
			destroyQueue.Clear();
		}

		/// <summary>
		/// Runs frames for the given simulated seconds, or until Application.Quit.
		/// </summary>
		public static void Run(float seconds)
		{
			double end = now + seconds - 1e-6;
			while (now < end && !quit)
				Frame();
		}

		/// <summary>
		/// The key counts as pressed during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		internal static void Step(MonoBehaviour b, Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more)
			{
				b.coroutines.Remove(c);
				return;
			}
			object wait = c.routine.Current;
			c.endOfFrame = wait is WaitForEndOfFrame;
			c.resumeFrame = c.endOfFrame ? frame : frame + 1;
			c.resumeAt = wait is WaitForSeconds ? now + ((WaitForSeconds)wait).seconds : 0;
		}
	}
}
