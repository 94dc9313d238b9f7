// Base of the statistics charts: the two axes, the values to plot, and one item per value placed on the axes' scale.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChartContral : GlobalBase {
	public ChartLine xLine;
	public ChartLine yLine;
	public GameObject itemPrefab; //一个值的显示（ChartItem）
	public List<ChartValue> valueList;
	private List<GameObject> items = new List<GameObject>();

	public virtual void OnEnable() {
		InitContent();
	}

	public virtual void InitContent() {
	}

	/// <summary>
	/// 坐标轴画完后，按刻度放置每个值：x 对齐第 i+1 个刻度，y 按 y 轴最大刻度值换算
	/// </summary>
	public virtual void InitChart() {
		StopCoroutine("ShowItems");
		StartCoroutine("ShowItems");
	}

	IEnumerator ShowItems() {
		foreach(GameObject go in items) {
			Destroy(go);
		}
		items.Clear();
		while(!xLine.isReady || !yLine.isReady) {
			yield return null;
		}
		for(int i = 0; i < valueList.Count; i++) {
			ChartValue value = valueList[i];
			value.x = xLine.zeroPix + (i + 1) * xLine.scaleItemDistance;
			value.y = yLine.zeroPix;
			if(yLine.maxValue > 0) {
				value.y += float.Parse(value.yValue) / yLine.maxValue * yLine.lineLength;
			}
			GameObject go = (GameObject)Instantiate(itemPrefab);
			Util.initGameObjectTransform(go, gameObject);
			ChartItem item = go.GetComponent<ChartItem>();
			item.ChartValue = value;
			item.Show();
			items.Add(go);
		}
	}
}
