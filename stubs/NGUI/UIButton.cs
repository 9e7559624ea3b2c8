// Stands in for NGUI's UIButtonColor and UIButton: a button's state.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Disabled }

	public State state { get; set; }
}

public class UIButton : UIButtonColor { }
