// Progress display of the scene loading screen: a slider and a percentage label.
using UnityEngine;

public class ChangeLoadingValue : MonoBehaviour {

	public UISlider slider;
	public UILabel label;

	/// <summary>
	/// 显示加载进度（0-1）
	/// </summary>
	public void ChangeValue(float value)
	{
		value = Mathf.Clamp01(value);
		if (slider != null)
		{
			slider.value = value;
		}
		if (label != null)
		{
			label.text = Mathf.FloorToInt(value * 100) + "%";
		}
	}
}
