/*
 * Base for one chart element: assigning ChartValue copies its position, texts and colour into the
 * public fields and writes yValue plus any unit to the label.
 */
using UnityEngine;

public class ChartItem : MonoBehaviour {
	public string xValue;
	public string yValue;
	public string unit;
	public float x;
	public float y;
	public Color color;
	public UILabel valueLabel;
	private ChartValue chartValue;
	public ChartValue ChartValue {
		get {
			return chartValue;
		}
		set {
			chartValue = value;
			xValue = value.xValue;
			yValue = value.yValue;
			x = value.x;
			y = value.y;
			color = value.color;
			if(valueLabel!=null){
				valueLabel.text = yValue;
				if(unit!=null && unit!=string.Empty) {
					valueLabel.text += unit;
				}
			}
		}
	}
    /// <summary>
    /// Does nothing here; ChartItemPoint and ChartItemPrismatical override it.
    /// </summary>
    public virtual void Show() {
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
