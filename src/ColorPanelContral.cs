// The pattern of a colour-by-pattern question: colors is one question of ColorGraphicsPrefab.indexs, the regions'
// colours as "index:colour" pairs joined by ',' (e.g. "0:ff0000,1:00ff00"); InitColors parses it into colorList
// and paints the pattern's regions (the UIPanels named by their index, each with a ColorParam child).
using System.Collections.Generic;
using UnityEngine;

public class ColorPanelContral : MonoBehaviour
{
	public string colors;
	public List<ColorPanel> colorList;
	public List<UIPanel> panelList;

	public void InitColors ()
	{
		colorList = new List<ColorPanel> ();
		foreach (string pair in colors.Split(',')) {
			string[] parts = pair.Split (':');
			ColorPanel colorPanel = new ColorPanel ();
			colorPanel.index = int.Parse (parts [0]);
			colorPanel.colorString = parts [1];
			colorPanel.color = ToColor (parts [1]);
			colorList.Add (colorPanel);
		}
		foreach (UIPanel panel in panelList) {
			ColorParam param = panel.GetComponentInChildren<ColorParam> ();
			param.SetColor ("1");
			foreach (ColorPanel colorPanel in colorList) {
				if (colorPanel.index.ToString () == panel.name) {
					param.SetColor (colorPanel.colorString);
				}
			}
		}
	}

	/// <summary>
	/// 颜色代码转颜色（"1"为未涂色的白色）
	/// </summary>
	public static Color ToColor (string colorString)
	{
		if (colorString == null || colorString.Length != 6) {
			return Color.white;
		}
		int rgb = System.Convert.ToInt32 (colorString, 16);
		return new Color ((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f);
	}
}
