// Stand-in for the Unity engine (not rebuilt): Transform (position = parent position + localPosition, rotation chain, hierarchy).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;


public class Transform : Component, IEnumerable
{
	internal Transform parentT;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	internal Transform() { }
	internal override void OnCloned() { parentT = null; children = new List<Transform>(); }

	/// <summary>
	/// Parent rotation and scale are ignored here, unlike Unity, where a child's world position is
	/// rotated and scaled by its parents.
	/// </summary>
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
	public Vector3 eulerAngles { get => rotation.eulerAngles; }
	public Vector3 forward { get => rotation * Vector3.forward; }
	public Vector3 right => rotation * Vector3.right;

	public Transform parent { get => parentT; set => SetParent(value, true); }
	public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
	public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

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
}
