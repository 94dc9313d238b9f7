/*
 * When the palette changes, copies the color string of the first active toggle into
 * drawColorPanelContral; toggles are gathered from the children when none are assigned.
 */
using UnityEngine;
using SimpleSQL;

public class palettePanelContral : MonoBehaviour
{
	public UIToggle[] toggles;
	public DrawColorPanelContral drawColorPanelContral;

	// Use this for initialization
	void Start ()
	{
	
	}

	public void ChangeDrawColor ()
	{
		if (toggles == null||toggles.Length==0) {
			toggles = GetComponentsInChildren<UIToggle> ();
		}
		foreach (UIToggle ut in toggles) {
			if (ut.value) {
				drawColorPanelContral.drawColorString = ut.gameObject.GetComponent<ColorParam> ().color;
				return;
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
