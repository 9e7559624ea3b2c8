// Stand-in for the Unity engine (not rebuilt): UnityEngine.Object (identity, destroy, find, Instantiate with reference remapping).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
	static int nextId;
	int id = ++nextId;
	string _name = "";
	internal bool destroyed;

	public virtual string name { get => _name; set => _name = value; }
	public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
	public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
	public override int GetHashCode() => id;

	static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
	public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !IsNull(o);

	/// <summary>
	/// The copy keeps every instance field, private and non-serialized ones too, unlike Unity's
	/// Instantiate, which copies only serialized fields.
	/// </summary>
	internal Object CloneRaw() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
	internal virtual void OnCloned() { }

	// ---- Destroy ----
	public static void Destroy(Object obj) => DestroyImmediate(obj);
	/// <summary>
	/// Destruction, here with no delay and through the one-argument Destroy, happens at once,
	/// unlike Unity, which waits until the end of the current frame.
	/// </summary>
	public static void Destroy(Object obj, float t)
	{
		if (t <= 0) DestroyImmediate(obj); else Engine.After(t, () => DestroyImmediate(obj));
	}
	public static void DestroyImmediate(Object obj)
	{
		if (IsNull(obj)) return;
		if (obj is GameObject g) g.Kill(true);
		else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
		else if (obj is Component c) c.Kill(true);
		else obj.destroyed = true;
	}
	// Application.LoadLevel unloads nothing here, so every object already stays.
	public static void DontDestroyOnLoad(Object target) { }

	// ---- Find ----
	public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	public static Object FindObjectOfType(Type type) => Find(type).FirstOrDefault();
	static IEnumerable<Object> Find(Type type)
	{
		foreach (var g in Engine.Objects)
		{
			if (!g.activeInHierarchy) continue;
			if (type.IsInstanceOfType(g)) yield return g;
			foreach (var c in g.components.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
		}
	}

	// ---- Instantiate ----
	public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);

	static Object Clone(Object original, Vector3? pos, Quaternion? rot)
	{
		if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
		var src = original as GameObject ?? (original as Component)?.gameObject;
		if (src == null) { var o = original.CloneRaw(); o.name = original.name + "(Clone)"; o.OnCloned(); return o; }
		var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		var root = CloneTree(src, map);
		root.name = src.name + "(Clone)";
		root.transform.localPosition = pos ?? src.transform.position;
		root.transform.localRotation = rot ?? src.transform.rotation;
		foreach (var c in map.Values.OfType<Component>().ToArray()) RemapFields(c, map, 0);
		Register(root);
		if (root.activeInHierarchy) Engine.Activate(root);
		return (Object)map[original];
	}

	static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
	{
		var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
		map[src] = g;
		foreach (var c in src.components)
		{
			var k = (Component)c.CloneRaw();
			k.go = g; k.OnCloned(); g.components.Add(k); map[c] = k;
		}
		g.transform = (Transform)g.components[0];
		foreach (var ct in src.transform.children)
		{
			var cg = CloneTree(ct.gameObject, map);
			cg.transform.parentT = g.transform; g.transform.children.Add(cg.transform);
		}
		return g;
	}

	static void Register(GameObject g)
	{
		Engine.all.Add(g);
		foreach (var c in g.components) if (c is MonoBehaviour b) Engine.behaviours.Add(b);
		foreach (var t in g.transform.children) Register(t.gameObject);
	}

	static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
	static FieldInfo[] Fields(Type t)
	{
		if (fieldCache.TryGetValue(t, out var fs)) return fs;
		var list = new List<FieldInfo>();
		for (var k = t; k != null && k != typeof(object); k = k.BaseType)
			if (!(k.Namespace ?? "").StartsWith("UnityEngine"))
				list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
		return fieldCache[t] = list.ToArray();
	}

	static void RemapFields(object obj, Dictionary<object, object> map, int depth)
	{
		foreach (var f in Fields(obj.GetType()))
		{
			var v = f.GetValue(obj); var n = Remap(v, map, depth);
			if (!ReferenceEquals(v, n)) f.SetValue(obj, n);
		}
	}

	static bool Deep(Type t) => t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false)
		&& !t.IsEnum && !typeof(Delegate).IsAssignableFrom(t);

	static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

	static object Remap(object v, Dictionary<object, object> map, int depth)
	{
		if (v == null) return null;
		if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
		var t = v.GetType();
		if (v is Array a)
		{
			var c = (Array)a.Clone();
			if (a.Rank == 1 && !t.GetElementType().IsPrimitive)
				for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map, depth), i);
			return c;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
		{
			var l = (IList)Activator.CreateInstance(t, v);
			for (int i = 0; i < l.Count; i++) l[i] = Remap(l[i], map, depth);
			return l;
		}
		if (depth < 8 && Deep(t))
		{
			var c = t.IsValueType ? RuntimeHelpers.GetObjectValue(v) : memberwise.Invoke(v, null);
			RemapFields(c, map, depth + 1);
			return c;
		}
		return v;
	}
}
