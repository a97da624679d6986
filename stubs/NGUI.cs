// Stand-in for the NGUI widgets the game scripts touch: only the state they read and write.
// Nothing is drawn; the example and the tests send OnClick / OnPress as NGUI would.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public Color color = Color.white;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UITable : MonoBehaviour
{
	public bool repositionNow;
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	/// <summary>The touch being handled; the caller sets it before sending OnPress.</summary>
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
