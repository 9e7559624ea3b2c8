// Stand-in for the Unity engine (not rebuilt): the frame loop and message delivery (host API Engine), Time and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	internal class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; public Action act; }
	internal static List<GameObject> all = new List<GameObject>();
	internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	internal static List<Timer> timers = new List<Timer>();
	internal static List<Coroutine> coroutines = new List<Coroutine>();
	internal static double now;
	const double Eps = 1e-6;

	public static IEnumerable<GameObject> Objects => all.Where(g => !g.destroyed && !g.IsAsset).ToArray();

	public static GameObject NewPrefab(string name) => new GameObject(name) { asset = true };

	public static void Broadcast(string message, params object[] args)
	{
		foreach (var b in behaviours.ToArray())
			if (!b.destroyed && b.enabled && b.go.activeInHierarchy && !b.go.IsAsset) Send(b, message, args);
	}

	public static void Reset()
	{
		foreach (var g in all) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
		all.Clear(); behaviours.Clear(); timers.Clear(); coroutines.Clear();
		now = 0; Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
		Random.Reseed();
		Application.loadedLevel = 0;
		AudioListener.volume = 1;
		Physics.gravity = new Vector3(0, -9.81f, 0); Physics.solverIterationCount = 6;
		PlayerPrefs.Drop(); Resources.cache.Clear();
		Advertisements.Advertisement.Reset();
	}

	public static void Run(int frames, float frameLength = 1f / 30f)
	{
		for (int f = 0; f < frames; f++) Frame(frameLength);
	}

	static void Frame(float dt)
	{
		Time.frameCount++;
		Time.deltaTime = dt * Time.timeScale;
		now += Time.deltaTime; Time.time = (float)now;
		for (int i = 0; i < behaviours.Count; i++)
		{
			var b = behaviours[i];
			if (Live(b) && b.awoken && !b.started) { b.started = true; Send(b, "Start"); }
		}
		// Runs exactly once per frame, and rigidbodies step by that frame's scaled deltaTime,
		// whereas Unity runs FixedUpdate zero or more times per frame on a fixed timestep.
		Phase("FixedUpdate");
		foreach (var g in all.ToArray())
			if (!g.destroyed && g.activeInHierarchy && !g.IsAsset)
				foreach (var r in g.GetComponents<Rigidbody>()) r.Step(Time.deltaTime);
		Phase("Update");
		foreach (var t in timers.Where(t => t.due <= now + Eps).OrderBy(t => t.due).ToArray())
		{
			if (!timers.Contains(t)) continue;
			if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
			if (t.act != null) t.act();
			else if (!t.owner.destroyed)
			{
				if (Method(t.owner.GetType(), t.method, 0) == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				else Send(t.owner, t.method);
			}
		}
		foreach (var c in coroutines.ToArray())
			if (!c.done && c.waitFrame < Time.frameCount && c.waitUntil <= now + Eps && (c.waitFor == null || c.waitFor.done)) Step(c);
		Phase("LateUpdate");
		coroutines.RemoveAll(c => c.done);
		behaviours.RemoveAll(b => b.destroyed);
		all.RemoveAll(g => g.destroyed);
	}

	static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.go.activeInHierarchy && !b.go.IsAsset;

	static void Phase(string message)
	{
		int n = behaviours.Count;
		for (int i = 0; i < n; i++) { var b = behaviours[i]; if (b.started && Live(b)) Send(b, message); }
	}

	internal static void After(float t, Action act) => timers.Add(new Timer { due = now + t, act = act });

	internal static void Step(Coroutine c)
	{
		if (c.done || c.owner.destroyed) { c.done = true; return; }
		try
		{
			if (!c.routine.MoveNext()) { c.done = true; return; }
		}
		catch (Exception e) { c.done = true; Debug.LogException(e); return; }
		var y = c.routine.Current;
		c.waitFrame = Time.frameCount; c.waitFor = null;
		// Only WaitForSeconds, a Coroutine and a nested IEnumerator wait for anything here; any
		// other value resumes in the next frame right after Update.
		if (y is WaitForSeconds w) c.waitUntil = now + w.seconds;
		else if (y is Coroutine co) c.waitFor = co;
		else if (y is IEnumerator ie) c.waitFor = c.owner.StartCoroutine(ie);
	}

	internal static void Stop(MonoBehaviour b)
	{
		foreach (var c in coroutines) if (ReferenceEquals(c.owner, b)) c.done = true;
	}

	// Awake then OnEnable for every behaviour of a object that just became active in the hierarchy, children too.
	internal static void Activate(GameObject g)
	{
		if (g.IsAsset) return;
		foreach (var c in g.components.ToArray())
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			if (c is MonoBehaviour b && !b.destroyed) Wake(b);
		}
		foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Activate(t.gameObject);
	}

	internal static void Wake(MonoBehaviour b)
	{
		if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
		if (!b.destroyed) b.Sync();
	}

	internal static void Deactivate(GameObject g)
	{
		foreach (var c in g.components.ToArray())
			if (c is MonoBehaviour b && !b.destroyed)
			{
				Stop(b);
				b.Sync();
			}
		foreach (var t in g.transform.children.ToArray()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
	}

	static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
	internal static MethodInfo Method(Type type, string name, int argc)
	{
		if (methods.TryGetValue((type, name, argc), out var m)) return m;
		for (var t = type; t != null && m == null; t = t.BaseType)
			m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
		return methods[(type, name, argc)] = m;
	}

	// Calls the named method (any visibility, base types too) with the arguments, or without any; false when there is none.
	internal static bool Send(MonoBehaviour b, string name, params object[] args)
	{
		var m = Method(b.GetType(), name, args.Length) ?? (args.Length > 0 ? Method(b.GetType(), name, 0) : null);
		if (m == null) return false;
		try
		{
			var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			if (r is IEnumerator e) b.StartCoroutine(e);
		}
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		catch (ArgumentException e) { Debug.LogException(e); }
		return true;
	}
}

public static class Time
{
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1;
	public static int frameCount { get; internal set; }
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message ?? "Null");
	public static void LogWarning(object message) => Console.WriteLine("Warning: " + (message ?? "Null"));
	public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));
	/// <summary>
	/// Prints only the first line of the stack trace, whereas Unity logs the exception with its
	/// whole stack trace.
	/// </summary>
	public static void LogException(Exception e) => LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
}
