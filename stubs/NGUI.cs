// Stand-in for NGUI: the widgets keep their colour and alpha, nothing is drawn; OnClick and OnPress
// come from the host's input.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text = "";
}

public static class UICamera
{
	/// <summary>
	/// The GUI camera, set by the scene.
	/// </summary>
	public static Camera currentCamera;
}
