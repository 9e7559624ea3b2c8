// Stands in for NGUI's UICamera: marks the camera that draws the widgets.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the first active UICamera in the scene, or null.</summary>
	public static Camera mainCamera
	{
		get { var ui = Object.FindObjectOfType<UICamera>(); return ui != null ? ui.GetComponent<Camera>() : null; }
	}
}
