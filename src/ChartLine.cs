/*
 * Animated chart axis along X or Y. Show spaces one tick per label across lineLength and calls
 * InitLine, which destroys earlier ticks, resets the line to zero length and restarts
 * IncreaseLine. That coroutine grows the line frame by frame, adds each tick once the line reaches
 * it, then extends to lineLength + maxPix and sets isReady.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChartLine : MonoBehaviour {
	public enum Axis {X,Y}
	public UISprite lineSprite;
	public List<string> scaleTextList;
	public GameObject scaleItem;
	public List<GameObject> scaleItems;
	public int scaleItemCount;//刻度数量
	public float scaleItemDistance;
	public float zeroPix = 20;
	public float maxPix = 20;
	public float lineLength = 460f;
	public float maxValue;
	public bool isReady;
	public Axis axis;
	private float minSpeed = 10;
	public void Show() {
		isReady = false;
		lineSprite = GetComponent<UISprite>();
		scaleItemCount = scaleTextList.Count;
		// E.g. 5 labels over 460 give 92 px per tick, with ticks at 112, 204 and on to 480 after
		// the 20 px zeroPix offset.
		scaleItemDistance = lineLength/scaleItemCount;
		InitLine();
	}
	public void InitLine() {
		foreach(GameObject go in scaleItems) {
			Destroy(go);
		}
		scaleItems = new List<GameObject>();
		if(axis == Axis.Y) {
			// Only the Y axis records maxValue, read from its last label, which must parse as a
			// float.
			maxValue = float.Parse(scaleTextList[scaleTextList.Count - 1]);
		} 

		if(axis == Axis.X) {
			lineSprite.width = 0;
		}else if (axis == Axis.Y) {
			lineSprite.height = 0;
		}
		StopCoroutine("IncreaseLine");
		StartCoroutine("IncreaseLine");
	}
	private void AddScaleItem(int i) {
		Vector3 v = Vector3.zero;
		if (axis == Axis.X) {
			v = new Vector3(zeroPix + i * scaleItemDistance,0,0);
		}else if (axis == Axis.Y) {
			v = new Vector3(0,zeroPix + i * scaleItemDistance,0);
		}
		GameObject go = (GameObject)Object.Instantiate(scaleItem);
		go.transform.parent = lineSprite.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = v;
		// Tick i shows label i-1, since ticks are counted from 1.
		go.GetComponent<ChartScaleItem>().Value = scaleTextList[i-1];
		scaleItems.Add(go);
	}
	IEnumerator IncreaseLine() {
		// The step is computed once and is at least minSpeed (10) pixels per frame.
		float speed = Time.deltaTime;
		if(speed < minSpeed) {
			speed = minSpeed;
		}
		for(int i=1;i<= scaleItemCount;i++) {
			if(axis == Axis.X) {
				while(lineSprite.width < zeroPix + i * scaleItemDistance) {
					lineSprite.width += Mathf.CeilToInt(speed);
					yield return null;
				}
			}else if (axis == Axis.Y) {
				while(lineSprite.height < zeroPix + i * scaleItemDistance) {
					lineSprite.height += Mathf.CeilToInt(speed);
					yield return null;
				}
			}
			AddScaleItem(i);
		}
		if(axis == Axis.X) {
			while(lineSprite.width < lineLength + maxPix) {
				lineSprite.width += Mathf.CeilToInt(speed);
				yield return null;
			}
		}else if (axis == Axis.Y) {
			while(lineSprite.height < lineLength + maxPix) {
				lineSprite.height += Mathf.CeilToInt(speed);
				yield return null;
			}
		}

		isReady = true;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
