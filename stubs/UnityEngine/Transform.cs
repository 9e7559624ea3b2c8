// Stand-in for the Unity engine (not rebuilt): Transform (position = parent position + localPosition, rotation chain, hierarchy).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public enum Space { World, Self }

public class Transform : Component, IEnumerable
{
	internal Transform parentT;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	internal Transform() { }
	internal override void OnCloned() { parentT = null; children = new List<Transform>(); }

	public Vector3 position
	{
		get => parentT == null ? localPosition : parentT.position + localPosition;
		set => localPosition = parentT == null ? value : value - parentT.position;
	}
	public Quaternion rotation
	{
		get => parentT == null ? localRotation : parentT.rotation * localRotation;
		set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
	public Vector3 right => rotation * Vector3.right;
	public Vector3 up => rotation * Vector3.up;

	public Transform parent { get => parentT; set => SetParent(value, true); }
	public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

	public void SetParent(Transform p) => SetParent(p, true);
	public void SetParent(Transform p, bool worldPositionStays)
	{
		if (p == parentT || (p != null && p.IsChildOf(this))) return;
		bool was = go.activeInHierarchy && !go.IsAsset;
		Vector3 pos = position; Quaternion rot = rotation;
		parentT?.children.Remove(this);
		parentT = p;
		p?.children.Add(this);
		if (worldPositionStays) { position = pos; rotation = rot; }
		bool now = go.activeInHierarchy && !go.IsAsset;
		if (!was && now) Engine.Activate(go); else if (was && !now) Engine.Deactivate(go);
	}

	public Transform Find(string name)
	{
		var t = this;
		foreach (var part in name.Split('/'))
		{
			t = t.children.Find(c => c.name == part);
			if (t == null) return null;
		}
		return t;
	}

	public void Translate(Vector3 v, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * v : v;
	public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => Rotate(Quaternion.Euler(eulers), relativeTo);
	public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Rotate(Quaternion.AngleAxis(angle, axis), relativeTo);
	void Rotate(Quaternion q, Space relativeTo)
	{
		if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
	}
	public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
	public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
	public void LookAt(Vector3 worldPosition, Vector3 worldUp)
	{
		var d = worldPosition - position;
		if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
	}
	public Vector3 TransformDirection(Vector3 d) => rotation * d;
	public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
}
