// Stand-in for the Unity engine (not rebuilt): GameObject (components, activation, find, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public sealed class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	internal bool asset;
	/// <summary>
	/// Any string is accepted here, whereas Unity throws when assigning a tag that is not defined
	/// in the project.
	/// </summary>
	public string tag = "Untagged";
	public int layer;
	public bool activeSelf { get; internal set; } = true;
	public Transform transform { get; internal set; }

	public GameObject() : this("New Game Object") { }
	public GameObject(string name, params Type[] components) : this(name, true)
	{
		transform = new Transform { go = this };
		this.components.Add(transform);
		Engine.all.Add(this);
		foreach (var t in components) AddComponent(t);
	}
	internal GameObject(string name, bool _) { this.name = name; }

	internal bool IsAsset => transform.root.gameObject.asset;
	public bool activeInHierarchy => activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);

	public void SetActive(bool value)
	{
		if (activeSelf == value || destroyed) return;
		bool was = activeInHierarchy; activeSelf = value;
		if (!was && activeInHierarchy) Engine.Activate(this);
		else if (was && !activeInHierarchy) Engine.Deactivate(this);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type type)
	{
		var c = (Component)Activator.CreateInstance(type, true);
		c.go = this; components.Add(c);
		if (c is MonoBehaviour b)
		{
			Engine.behaviours.Add(b);
			if (activeInHierarchy && !IsAsset) Engine.Wake(b);
		}
		return c;
	}

	public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
	IEnumerable<GameObject> Tree(bool inactive)
	{
		if (!inactive && !activeInHierarchy) yield break;
		yield return this;
		foreach (var t in transform.children.ToArray()) foreach (var g in t.gameObject.Tree(inactive)) yield return g;
	}

	public Renderer renderer => GetComponent<Renderer>();
	public Collider2D collider2D => GetComponent<Collider2D>();

	public void SendMessage(string methodName, object value = null)
	{
		foreach (var b in GetComponents<MonoBehaviour>()) Engine.Send(b, methodName, value == null ? new object[0] : new[] { value });
	}

	/// <summary>
	/// Matches the whole name only, whereas Unity's GameObject.Find also takes a path such as
	/// parent/child.
	/// </summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

	internal void Kill(bool detach)
	{
		if (destroyed) return;
		destroyed = true;
		foreach (var c in components.ToArray()) c.Kill(false);
		foreach (var t in transform.children.ToArray()) t.gameObject.Kill(false);
		if (detach && transform.parentT != null) transform.parentT.children.Remove(transform);
	}
}
