/*
 * Holds the drawing panels of the coloring game and the currently chosen draw color.
 * ClearDrawColor sets every panel's ColorParam to "1". getAnswers reads each panel back as a
 * ColorPanel, taking its index from the panel's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

[System.Serializable]
public class ColorPanel
{
	public int index;
	public string colorString;
	public Color color = Color.white;
}

public class DrawColorPanelContral : MonoBehaviour
{
	public List<UIPanel> panelList;
	public Color drawColor = Color.white;
	/// <summary>
	/// Defaults to "1", the same value ClearDrawColor writes to every panel.
	/// </summary>
	public string drawColorString = "1";

	public void  ClearDrawColor ()
	{
		foreach (UIPanel tP in panelList) {
			tP.GetComponentInChildren<ColorParam> ().SetColor ("1");
		}
	}

	public List<ColorPanel>  getAnswers ()
	{
		List<ColorPanel> tAnswers = new List<ColorPanel> ();
		foreach (UIPanel tP in panelList) {
			ColorPanel tColorPanel = new ColorPanel ();
			// int.Parse throws if a panel's name is not an integer.
			tColorPanel.index = int.Parse (tP.name);
			tColorPanel.colorString = tP.GetComponentInChildren<ColorParam> ().color;

			tAnswers.Add (tColorPanel);

		}
		return tAnswers;
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
