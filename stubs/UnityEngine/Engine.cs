// Stand-in for Unity's engine, not Unity itself: the frame loop, time, coroutines, Invokes and
// scene loading, driven by a host through Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time, realtime;
		internal static int pending = -1;
		internal static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		public static string scene;

		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		public static IEnumerable<GameObject> ActiveObjects()
		{
			return objects.Where(g => g.activeInHierarchy).ToList();
		}

		// One frame: real time moves by seconds and game time by seconds times the time scale;
		// then Start and Update, due Invokes, coroutines, and a scene load asked for.
		public static void Frame(float seconds)
		{
			realtime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> all = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in all)
			{
				if (b.started || !Running(b))
					continue;
				b.started = true;
				if (Call(b, "Start", null) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in all)
			{
				if (Running(b))
					Call(b, "Update", null);
			}
			foreach (Pending p in invokes.Where(p => Due(p.due, time)).OrderBy(p => p.due).ToList())
			{
				invokes.Remove(p);
				if (!p.owner.destroyed)
					Call(p.owner, p.method, null);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				// Any other yield, including null, a nested IEnumerator or a Coroutine, resumes on
				// the next frame here, unlike Unity, which waits for a yielded IEnumerator or
				// Coroutine to finish.
				if (coroutines.Contains(c) && (c.wait is WaitForSeconds w ? Due(w.due, time) : c.wait is WaitForSecondsRealtime r ? Due(r.due, realtime) : true))
					Step(c);
			}
			if (pending >= 0)
				Load();
		}

		public static void Reset()
		{
			Clear(true);
			invokes.Clear();
			coroutines.Clear();
			PlayerPrefs.DeleteAll();
			time = realtime = 0;
			Time.timeScale = 1;
			Application.quitting = false;
			scene = null;
			pending = -1;
		}

		static void Clear(bool all)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && (all || !g.kept)).ToList())
				g.Kill();
		}

		// Every object not kept by DontDestroyOnLoad goes; the new scene is built whole, then woken.
		static void Load()
		{
			int index = pending;
			pending = -1;
			Clear(false);
			scene = scenes[index].name;
			building = true;
			scenes[index].build();
			building = false;
			foreach (GameObject g in ActiveObjects())
			{
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
					Wake(b);
			}
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.awake && b.gameObject.activeInHierarchy;
		}

		static bool Due(double at, double now)
		{
			return now >= at - 1e-6;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (building)
				return;
			if (!b.awake)
			{
				b.awake = true;
				Call(b, "Awake", null);
			}
			Call(b, "OnEnable", null);
		}

		internal static void Sleep(MonoBehaviour b)
		{
			if (!b.awake)
				return;
			Call(b, "OnDisable", null);
			coroutines.RemoveAll(c => c.owner == b);
		}

		internal static void Step(Coroutine c)
		{
			if (c.routine.MoveNext())
				c.wait = c.routine.Current;
			else
				coroutines.Remove(c);
		}

		// Calls a message such as Update on a behaviour, private or public, the most derived first.
		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(b.GetType(), name)] = m;
			}
			object[] args = m == null || m.GetParameters().Length == 0 ? null : new[] { arg };
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
	}

	public class WaitForSeconds
	{
		internal double due;

		public WaitForSeconds(float seconds)
		{
			// The due time is fixed when the object is made, unlike Unity, where the wait starts
			// when the coroutine yields it, so a cached WaitForSeconds waits only once here.
			due = Engine.time + seconds;
		}
	}

	public class WaitForSecondsRealtime
	{
		internal double due;

		public WaitForSecondsRealtime(float seconds)
		{
			due = Engine.realtime + seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;

		public static float time
		{
			get { return (float)Engine.time; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)Engine.realtime; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			LoadScene(Engine.scenes.FindIndex(s => s.name == sceneName));
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.pending = sceneBuildIndex;
		}

		/// <summary>
		/// Loads at the end of the frame like LoadScene and returns nothing, unlike Unity, which
		/// returns an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
		}
	}
}
