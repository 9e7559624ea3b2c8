/*
 * Paints a vehicle preview from its saved car info. setCar builds a material according to the
 * paint type, and ChangeSkin writes it into one slot of the first renderer's material array, then
 * copies that array to every listed renderer. A null material triggers a single colour reset and
 * retry. The Preview and NextBasic methods use the same ChangeSkin path.
 */
using UnityEngine;

public class UIVehicleicon : MonoBehaviour
{
	[SerializeField]protected MeshRenderer[] ColourChange;
	[SerializeField]private int MaterialToChangeForSkin;
	[SerializeField] private Vehicles thisVehicle;
    [SerializeField] private TweenRotation rot;
	public bool Valid = true;
	public bool Custom = true;

	private bool RetrySetCar = true;

	public Vehicles getthisVehicle
	{
		get{return thisVehicle;}
	}

	private void Start()
	{
		if (Valid) 
			setCar();
		else
			ColourChange[0].material.color = Color.cyan;
	}

	public virtual void setCar()
	{
		CarInfo thisCar = SaveGameHandler.instance.GetCar(thisVehicle);
		Car carDetails = ControlScript.Instance.carData.GetCarFromName(thisCar.name);
		Custom = carDetails.isCustomizable;
		if (!Custom)
			return;

		Material Mat = new Material(ColourChange[0].materials[MaterialToChangeForSkin]);
		if (thisCar.paintType == PaintType.PatternOrColour)
		{
			Mat = new Material(Shader.Find(" Diffuse"));
			if (thisCar.currentColour == "Custom" && thisCar.basicPaint != 0)
			{
					Mat.mainTexture = null;
					Mat.color = thisCar.GetColour();
			}
			else
			{
					if(thisCar.unlocked)
					{
							// If the lookup leaves Mat null, a plain Diffuse material with the
							// car's default colour is used.
							ControlScript.Instance.carData.GetMaterial(ref Mat, thisCar.currentColour);
							if(Mat == null)
							{
								Mat = new Material(Shader.Find(" Diffuse"));
								Mat.color = carDetails.GetDefaultColour.colour;
							}
					}
					else
					{
						Mat.color = carDetails.GetDefaultColour.colour;
					}
			}
				ChangeSkin(Mat);
		}
		else
		{
			// Metallic paints combine two lookups: the colour material supplies the texture, and
			// Mat, replaced by the silver or gold material, supplies the rest.
			Material Colour = new Material(ColourChange[0].materials[MaterialToChangeForSkin]);
			ControlScript.Instance.carData.GetMaterial(ref Colour, thisCar.currentColour);
			if (Colour == null)
				Colour = new Material(ColourChange[0].materials[MaterialToChangeForSkin]);

			if (thisCar.paintType == PaintType.silver)
				ControlScript.Instance.carData.GetMaterial(ref Mat, "Silver");
			else if (thisCar.paintType == PaintType.gold)
				ControlScript.Instance.carData.GetMaterial(ref Mat, "Gold");

			Material newmat = new Material(Mat);
			newmat.SetTexture(0, Colour.mainTexture);
			ChangeSkin(newmat);
		}
	}

	private void ChangeSkin(Material Mat)
	{
		if (!Mat)
		{
			// RetrySetCar is never set back to true, so each component retries at most once in its
			// lifetime, which stops setCar and ChangeSkin from recursing forever.
			if(RetrySetCar)
			{
				DB.Log(DB.Adam, "ERROR: Mat was null - reset value and trying again");
				SaveGameHandler.instance.ResetColour();
				RetrySetCar = false;
				setCar();
			}
			else
			{
				DB.Log(DB.Adam, "ERROR: Mat was null - second try and failed again");
			}
			return;
		}

		if(thisVehicle == Vehicles.Hoverboard || thisVehicle == Vehicles.LiteBike)
		{
			Material[] materials = ColourChange[0].materials;
			
			Material matClone = new Material(Mat);

			if(thisVehicle == Vehicles.Hoverboard)
			{
				// Hoverboard and LiteBike skins without a texture borrow the base texture from
				// ColourManager; it is applied to a copy, so the passed material is left
				// unchanged.
				if(Mat.GetTexture(0) == null)
					matClone.SetTexture(0, ColourManager.Instance.hoverboardMaterial.mainTexture);
			}
			else
			{
				if(Mat.GetTexture(0) == null)
					matClone.SetTexture(0, ColourManager.Instance.liteBikeMaterial.mainTexture);
			}
			materials[MaterialToChangeForSkin] = matClone;
			
			//update all materials
			foreach(MeshRenderer renderer in ColourChange)
			{
				// Renderer.materials returns a copy of the array, so the edited array must be
				// assigned back; every renderer receives the same array, including the first
				// renderer's other slots.
				renderer.materials = materials;
			}
		}
		else
		{
			Material[] materials = ColourChange[0].materials;
			materials[MaterialToChangeForSkin] = Mat;
			
			//update all materials
			foreach(MeshRenderer renderer in ColourChange)
			{
				renderer.materials = materials;
			}
		}
	}

	public void SetLayer(int layerMask)
	{
		Transform[] allVehicleChildren = GetComponentsInChildren<Transform>();
		foreach (Transform child in allVehicleChildren)
		{
			child.gameObject.layer = layerMask;
		}
	}

	public void Preview(PatternData data)
	{
		CarInfo thisCar = SaveGameHandler.instance.GetCar(thisVehicle);

		// A pattern material is used as it is for pattern-or-colour paint or a Custom colour;
		// otherwise only its texture is copied onto the current material, so that material's
		// shader stays.
		if(thisCar.paintType == PaintType.PatternOrColour || thisCar.currentColour == "Custom")
		{
			ChangeSkin(data.pattern);
	
		}
		else
		{
			Material Mat = new Material(ColourChange[0].material);
			Mat.mainTexture = data.pattern.mainTexture;
			ChangeSkin(Mat);
		
		}
	}

	public void Preview(ColourData data)
	{
		Material Mat = new Material(Shader.Find(" Diffuse"));
	
		Mat.color = data.colour;
		Mat.mainTexture = null;
		ChangeSkin(Mat);
	}

	public ColourData NextBasic()
	{
		Material Mat = new Material(Shader.Find(" Diffuse"));
		ColourData newcolour;
		newcolour = new ColourData();
		// The next colour follows the first renderer's current colour, so repeated calls step
		// through the colour list; the caller gets back both the colour and its name.
		newcolour.colour = ControlScript.Instance.carData.GetNextColour(ColourChange[0].material.color);
		
		newcolour.name = ControlScript.Instance.carData.GetColourAsString(newcolour.colour);
		Mat.color = newcolour.colour;
		Mat.mainTexture = null;
		ChangeSkin(Mat);
		return newcolour;
	
	}

    public void SetParent(Transform location, bool rotation = true)
    {
        if(rotation)
            rot.PlayForward();
        transform.parent = location;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = new Vector3(1, 1, 1);
        setCar();
    }

}
