/*
 * Each frame, copies a colour tween's current value into the first material of every renderer.
 * MoveToNextColour tweens from the last target to the next car colour. setCar does nothing here,
 * so no saved skin is applied.
 */
using UnityEngine;

public class UIVehicleMainScreen : UIVehicleicon
{
	[SerializeField] TweenColor Colour;
	[SerializeField] Color[] cols;
	[SerializeField] int currentval = 0;

	private void Start()
	{
		foreach(MeshRenderer renderer in ColourChange)
		{
			renderer.materials[0].color = Colour.value;
		}
	}

	private void Update()
	{
		foreach(MeshRenderer renderer in ColourChange)
		{
			renderer.materials[0].color = Colour.value;
		}
	}

	public void MoveToNextColour()
	{
		Color next = ControlScript.Instance.carData.GetNextColour(Colour.to);
		
		Colour.from = Colour.to;
		Colour.to = next;
		
		Colour.ResetToBeginning();
		Colour.PlayForward();
	}

	public override void setCar()
	{}
}
