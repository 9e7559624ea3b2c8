// Stands in for NGUI's TweenColor, TweenAlpha and TweenRotation: what a UITweener drives.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	Color kept = Color.white;

	/// <summary>The colour of the UIWidget on this object, if any; otherwise the tween keeps it itself.</summary>
	public Color value
	{
		get { var w = GetComponent<UIWidget>(); return w != null ? w.color : kept; }
		set { kept = value; var w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = Color.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	/// <summary>Sets the alpha of the UIWidget this tween sits on, if any.</summary>
	public float value
	{
		set { var w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
	}

	protected override void OnUpdate(float f, bool isFinished) { value = Mathf.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	public Quaternion value { set { transform.localRotation = value; } }

	protected override void OnUpdate(float f, bool isFinished) { value = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}
