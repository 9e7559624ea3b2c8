// Stands in for NGUI's NGUIMath: placing a widget over a point of the 3D world.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>Puts trans over worldPos: world camera to viewport, viewport to the GUI camera's world (a missing camera maps nothing).</summary>
	public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera guiCam)
	{
		if (worldCam != null) worldPos = worldCam.WorldToViewportPoint(worldPos);
		if (guiCam != null) worldPos = guiCam.ViewportToWorldPoint(worldPos);
		trans.position = worldPos;
	}
}
