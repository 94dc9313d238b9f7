/*
 * Plain data for one chart item: position, axis and value texts, and colour.
 */
using UnityEngine;

public class ChartValue  {
	public float x;
	public float y;
	public string xValue;
	public string yValue;
	public Color color;
	public ChartValue() {
	
	}
}
