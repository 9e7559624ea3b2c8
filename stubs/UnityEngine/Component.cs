// Stand-in for the Unity engine (not rebuilt): Component, Behaviour, MonoBehaviour (Invoke, coroutines) and yield instructions.
using System.Collections;

namespace UnityEngine;

public class Component : Object
{
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.transform;
	public override string name { get => go.name; set => go.name = value; }
	/// <summary>
	/// Only a getter is given here, so a tag cannot be set through a component, whereas Unity's
	/// Component.tag also has a setter.
	/// </summary>
	public string tag { get => go.tag; }

	public T GetComponent<T>() => go.GetComponent<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

	public Renderer renderer => go.renderer;

	internal void Kill(bool remove)
	{
		if (destroyed) return;
		if (remove) go.components.Remove(this);
		if (this is MonoBehaviour b)
		{
			Engine.Stop(b);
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

	public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
	public void InvokeRepeating(string methodName, float time, float repeatRate) =>
		Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });

	public Coroutine StartCoroutine(IEnumerator routine)
	{
		if (routine == null) return null;
		if (destroyed || !go.activeInHierarchy)
		{
			Debug.LogError("Coroutine couldn't be started because the game object '" + go.name + "' is inactive!");
			return null;
		}
		var c = new Coroutine { owner = this, routine = routine };
		Engine.coroutines.Add(c);
		Engine.Step(c);
		return c;
	}
}

public class YieldInstruction { }
/// <summary>
/// Engine.Step treats this like any other yielded value, resuming in the next frame after Update,
/// whereas Unity resumes it at the end of the same frame after rendering.
/// </summary>
public sealed class WaitForEndOfFrame : YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction
{
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal bool done;
	internal int waitFrame;
	internal double waitUntil;
	internal Coroutine waitFor;
}
