// Stands in for NGUI's input controls UISlider (a value from 0 to 1) and UIInput (a typed text).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float v;
	public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour { public string value = ""; }
