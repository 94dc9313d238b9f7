/*
 * Chart point that moves to (x, y) and counts its label up from 0 to yValue.
 */
using UnityEngine;
using System.Collections;

public class ChartItemPoint : ChartItem {
	public UISprite sprite;
    public override void Show() {
		transform.localPosition = new Vector3(x,y,0f);
		transform.localScale = Vector3.one;
		// Stopping first keeps only one count running when Show is called again.
		StopCoroutine("Increase");
		StartCoroutine("Increase");
    }
	IEnumerator Increase() {
		if(valueLabel!=null) {
			valueLabel.text = "0";
			float value = 0f;
			while(value < float.Parse(yValue)) {
				float speed = Time.deltaTime;
				// Frame time is almost always under 1, so the count rises by 1 per frame, e.g.
				// yValue 30 takes about 30 frames; yValue must parse as a float.
				if( speed < 1f) {
					speed = 1f;
				}
				value += speed;
				if(valueLabel!=null)	{				
					valueLabel.text = Mathf.CeilToInt(value).ToString();
					if(unit!=null && unit!=string.Empty) {			
						valueLabel.text += unit;
					}
				}
				yield return null;
			}
		}
		if(valueLabel!=null){
			valueLabel.text = yValue;
			if(unit!=null && unit!=string.Empty) {
				valueLabel.text += unit;
			}
		}
		yield return null;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
