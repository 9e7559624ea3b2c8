/*
 * On start, sets the title texture and welcome text from the build type in ControlScript; the
 * default branch handles every build other than hoverboard, superbike and tank. The title label is
 * optional, and a null reference only skips the text.
 */
using UnityEngine;

public class TitleFlipper : MonoBehaviour
{
	[SerializeField] private UITexture textureHolder;
	[SerializeField] private Texture standard;
	[SerializeField] private Texture hoverboard;
    [SerializeField] private Texture superbike;
    [SerializeField] private Texture tank;
	[SerializeField] private UILabel title;


	private void Start()
	{
		// The default case is listed first but is still chosen only when no other case label
		// matches.
		switch (ControlScript.Instance.Build)
		{
			default:
				textureHolder.mainTexture = standard;
					if(title != null)
					title.text = "Welcome To Stunt Car Racing!";
			break;
			
			case buildType.HoverBord:
				textureHolder.mainTexture = hoverboard;
					if(title != null)
					title.text = "Welcome To Hoverboard Racing!";
			break;

            case buildType.SuperBike:
                textureHolder.mainTexture = superbike;
                if (title != null)
                    title.text = "Welcome To Superbike Racing!";
                break;

            case buildType.Tank:
                textureHolder.mainTexture = tank;
                if (title != null)
                    title.text = "Welcome To Tank Racing!";
                break;
		}
	}

}
