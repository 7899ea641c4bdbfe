// Stand-in for the Unity player's engine loop, with Time, Debug, Application and Screen. Own code:
// scenes are built by builders the host registers, and frames run Awake, Start, Update, Invoke
// timers and LateUpdate by method name, as the engine does. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal static GameObject constructingFor;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double lastFrame;
		static int suspended;
		static string pendingLevel;

		public static bool QuitRequested { get; private set; }
		public static string SceneName { get; private set; }

		/// <summary>Every live object that is in a scene (prefabs left out), in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects => objects.Where(go => !go.destroyed && !go.isTemplate).ToArray();

		public static void RegisterScene(string name, Action builder) => builders[name] = builder;

		/// <summary>A prefab: a template object that is in no scene and gets no lifecycle calls.</summary>
		public static GameObject NewPrefab(string name) => new GameObject(name) { template = true };

		/// <summary>Builds the scene now; its objects get Awake once all of them are built.</summary>
		public static void LoadScene(string name)
		{
			if (!builders.TryGetValue(name, out Action builder))
			{
				Debug.Log($"Error: Scene '{name}' couldn't be loaded because no builder is registered for it");
				return;
			}
			SceneName = name;
			suspended++;
			try { builder(); }
			finally { suspended--; }
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Activate(go);
		}

		internal static void RequestLevel(string name) => pendingLevel = name;
		internal static void RequestQuit() => QuitRequested = true;

		/// <summary>One frame: pending Starts, Update, due Invoke timers, LateUpdate, then a requested scene load.</summary>
		public static void Frame(float? deltaTime = null)
		{
			double now = clock.Elapsed.TotalSeconds;
			Time.deltaTime = deltaTime ?? (float)(now - lastFrame);
			Time.time += Time.deltaTime;
			lastFrame = now;

			foreach (MonoBehaviour mb in pendingStart.ToArray())
			{
				if (mb.destroyed) pendingStart.Remove(mb);
				else if (mb.enabled && mb.gameObject.activeInHierarchy)
				{
					pendingStart.Remove(mb);
					mb.started = true;
					Call(mb, "Start");
				}
			}
			Each("Update");
			foreach (Timer t in timers.OrderBy(t => t.due).ToArray())
			{
				if (t.due > Time.time || !timers.Contains(t)) continue;
				if (t.repeat >= 0) t.due += Math.Max(t.repeat, 0.001f);
				else timers.Remove(t);
				if (!t.target.destroyed) Call(t.target, t.method);
			}
			Each("LateUpdate");

			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in objects.ToArray())
					if (go.transform.parent == null && !go.persistent) Destroy(go);
				LoadScene(level);
			}
		}

		/// <summary>Runs real-time frames until the condition holds; false when the time runs out first.</summary>
		public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
		{
			Stopwatch waited = Stopwatch.StartNew();
			while (!condition())
			{
				if (waited.Elapsed.TotalSeconds > timeoutSeconds) return false;
				Frame();
				Thread.Sleep(2);
			}
			return true;
		}

		/// <summary>Removes every object, timer and scene builder, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Destroy(go);
			pendingStart.Clear();
			timers.Clear();
			builders.Clear();
			pendingLevel = null;
			QuitRequested = false;
			SceneName = null;
			Time.time = 0;
		}

		internal static T Construct<T>(GameObject owner) where T : Component => (T)Construct(typeof(T), owner);

		internal static Component Construct(Type type, GameObject owner)
		{
			GameObject previous = constructingFor;
			constructingFor = owner;
			try { return (Component)Activator.CreateInstance(type, true); }
			finally { constructingFor = previous; }
		}

		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>Gives Awake (then OnEnable) to the components of an active object that have not had it.</summary>
		internal static void Activate(GameObject go)
		{
			if (suspended > 0 || go.destroyed || !go.activeInHierarchy || go.isTemplate) return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.awoken || mb.destroyed) continue;
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.enabled) Call(mb, "OnEnable");
				pendingStart.Add(mb);
			}
			foreach (Transform child in go.transform.children.ToArray())
				Activate(child.gameObject);
		}

		static void Each(string method)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.isTemplate) continue;
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
					if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) Call(mb, method);
			}
		}

		/// <summary>
		/// Calls a method found by name (private ones included), with the value when it takes one
		/// parameter. An exception is written out with its stack. False when there is no such method.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string name, object value = null, bool withValue = false)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)
			                                              && (!withValue || value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
			                    ?? found.FirstOrDefault();
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.Log(e);
			}
			return true;
		}

		internal static void AddTimer(MonoBehaviour target, string method, float delay, float repeat) =>
			timers.Add(new Timer { target = target, method = method, due = Time.time + delay, repeat = repeat });

		internal static void CancelTimers(MonoBehaviour target, string method) =>
			timers.RemoveAll(t => t.target == target && (method == null || t.method == method));

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component c in go.components) Forget(c);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				Forget(c);
			}
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				pendingStart.Remove(mb);
				CancelTimers(mb, null);
			}
		}

		/// <summary>
		/// Copies an object with its children and components. Field values are copied; a reference to
		/// a part of the original points at the matching part of the copy.
		/// </summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			suspended++;
			try
			{
				GameObject root = CopyTree(original, null, map, pairs);
				foreach ((Component from, Component to) in pairs)
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsNotSerialized) f.SetValue(to, Remap(f.GetValue(from), map));
				return root;
			}
			finally { suspended--; }
		}

		static GameObject CopyTree(GameObject o, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(o.name) { tag = o.tag, activeSelfFlag = o.activeSelfFlag };
			copy.transform.parent = parent;
			copy.transform.localPosition = o.transform.localPosition;
			copy.transform.rotation = o.transform.rotation;
			copy.transform.localScale = o.transform.localScale;
			map[o] = copy;
			map[o.transform] = copy.transform;
			foreach (Component c in o.components.Where(c => !(c is Transform)))
			{
				Component n = Construct(c.GetType(), copy);
				copy.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in o.transform.children.ToArray())
				CopyTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		/// <summary>The engine's console: one line on standard output.</summary>
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void Quit() => Engine.RequestQuit();
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
