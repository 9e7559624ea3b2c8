// Stand-in for the Unity engine (not rebuilt): Component, Behaviour, MonoBehaviour (Invoke, coroutines) and yield instructions.
using System;
using System.Collections;

namespace UnityEngine;

public class Component : Object
{
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.transform;
	public override string name { get => go.name; set => go.name = value; }
	public string tag { get => go.tag; set => go.tag = value; }
	public bool CompareTag(string t) => go.tag == t;

	public T GetComponent<T>() => go.GetComponent<T>();
	public Component GetComponent(Type type) => go.GetComponent(type);
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

	public Renderer renderer => go.renderer;
	public Collider collider => go.collider;
	public Rigidbody rigidbody => go.rigidbody;
	public AudioSource audio => go.audio;

	public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(method, value, options);
	public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, null, options);

	internal void Kill(bool remove)
	{
		if (destroyed) return;
		if (remove) go.components.Remove(this);
		if (this is MonoBehaviour b)
		{
			Engine.Stop(b, null);
			Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, b));
			if (b.live) { b.live = false; Engine.Send(b, "OnDisable"); }
			if (b.awoken) Engine.Send(b, "OnDestroy");
		}
		destroyed = true;
	}
}

public class Behaviour : Component
{
	bool _enabled = true;
	public bool enabled
	{
		get => _enabled;
		set
		{
			if (_enabled == value) return;
			_enabled = value;
			if (this is MonoBehaviour b && b.awoken && !destroyed) b.Sync();
		}
	}
	public bool isActiveAndEnabled => _enabled && go.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started, live;
	internal override void OnCloned() { awoken = started = live = false; }
	// OnEnable / OnDisable when being enabled and active in the scene changes.
	internal void Sync()
	{
		bool on = enabled && go.activeInHierarchy && !go.IsAsset;
		if (on != live) { live = on; Engine.Send(this, on ? "OnEnable" : "OnDisable"); }
	}

	public static void print(object message) => Debug.Log(message);

	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
	public void InvokeRepeating(string methodName, float time, float repeatRate) =>
		Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
	public void CancelInvoke() => Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method != null);
	public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method == methodName);
	public bool IsInvoking() => Engine.timers.Exists(t => ReferenceEquals(t.owner, this) && t.method != null);
	public bool IsInvoking(string methodName) => Engine.timers.Exists(t => ReferenceEquals(t.owner, this) && t.method == methodName);

	public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
	public Coroutine StartCoroutine(string methodName, object value = null)
	{
		var m = Engine.Method(GetType(), methodName, value == null ? 0 : 1);
		return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }), methodName);
	}
	Coroutine StartCoroutine(IEnumerator routine, string name)
	{
		if (routine == null) return null;
		if (destroyed || !go.activeInHierarchy)
		{
			Debug.LogError("Coroutine couldn't be started because the game object '" + go.name + "' is inactive!");
			return null;
		}
		var c = new Coroutine { owner = this, routine = routine, method = name };
		Engine.coroutines.Add(c);
		Engine.Step(c);
		return c;
	}
	public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
	public void StopCoroutine(IEnumerator routine) => Engine.coroutines.ForEach(c => { if (ReferenceEquals(c.owner, this) && c.routine == routine) c.done = true; });
	public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);
	public void StopAllCoroutines() => Engine.Stop(this, null);
}

public class YieldInstruction { }
public sealed class WaitForEndOfFrame : YieldInstruction { }
public sealed class WaitForFixedUpdate : YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction
{
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal string method;
	internal bool done;
	internal int waitFrame;
	internal double waitUntil;
	internal Coroutine waitFor;
}
