// A colour code on a region of the picture to paint or on a palette swatch ("1" = not painted, else an RGB hex
// code such as "ff0000"); SetColor keeps the code and tints the object's widget with it.
using UnityEngine;

public class ColorParam : MonoBehaviour
{
	public string color = "1";

	public void SetColor (string colorString)
	{
		color = colorString;
		UIWidget widget = GetComponent<UIWidget> ();
		if (widget != null) {
			widget.color = ColorPanelContral.ToColor (colorString);
		}
	}
}
