// Stands in for NGUI's UIScrollView and UIDragScrollView: the scrolled content and the items that drag it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	Vector3? start;

	void Awake() { start = transform.localPosition; }

	/// <summary>Scrolls the content back to where it started.</summary>
	public void ResetPosition()
	{
		if (start == null) start = transform.localPosition;
		transform.localPosition = start.Value;
	}
}

public class UIDragScrollView : MonoBehaviour { public UIScrollView scrollView; }
