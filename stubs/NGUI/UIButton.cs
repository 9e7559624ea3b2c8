// Stands in for NGUI's UIButtonColor and UIButton: a button's state and whether it takes presses.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public State state { get; set; }
}

public class UIButton : UIButtonColor
{
	public bool isEnabled { get { return enabled; } set { enabled = value; } }
}
