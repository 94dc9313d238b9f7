using UnityEngine;
using SimpleSQL;

public class DrawItemContral : MonoBehaviour
{
	public DrawColorPanelContral drawColorPanelContral;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Paints this item with the colour string currently chosen on the palette.
	/// </summary>
	public void Draw ()
	{
		GetComponent<ColorParam> ().SetColor (drawColorPanelContral.drawColorString);
	}
}
