/*
 * Chart bar that sits at x, takes the item colour and grows from height 0 to y while its label
 * counts toward yValue.
 */
using UnityEngine;
using System.Collections;

public class ChartItemPrismatical : ChartItem {
	public UISprite sprite;
    public override void Show() {
		transform.localPosition = new Vector3(x,0f,0f);
		transform.localScale = Vector3.one;
		sprite.color = color;
		if(valueLabel!=null) {
			valueLabel.color = color;
		}
		sprite.height = 0;
		StopCoroutine("IncreaseSprite");
		StartCoroutine("IncreaseSprite");
    }
	IEnumerator IncreaseSprite() {
		while(sprite.height < y) {
			float speed = Time.deltaTime;
			// Grows at least 5 pixels per frame; the label shows yValue scaled by height/y,
			// rounded up, e.g. y 100, yValue 40, height 5 shows 2.
			if(speed < 5f) {
				speed = 5f;
			}
			sprite.height += Mathf.CeilToInt(speed);
			if(valueLabel!=null) {
				valueLabel.text = Mathf.CeilToInt(float.Parse(yValue) * ((float.Parse(sprite.height.ToString())/y))).ToString();
			}
			yield return null;
		}
		if(valueLabel!=null){
			valueLabel.text = yValue;
		}
		// Snaps to the exact target, since the last step can overshoot y.
		sprite.height = Mathf.CeilToInt(y);
		yield return null;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
