// Stands in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture): colour, alpha, anchors and content; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[System.Serializable] public class AnchorPoint { public float relative; }

	public Color color = Color.white;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint { relative = 1f };
	public AnchorPoint bottomAnchor = new AnchorPoint(), topAnchor = new AnchorPoint { relative = 1f };

	public float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget { public string text = ""; }

public class UISprite : UIWidget { public string spriteName; }

public class UITexture : UIWidget { public Texture mainTexture; }
