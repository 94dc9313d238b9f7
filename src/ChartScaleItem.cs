using UnityEngine;

public class ChartScaleItem : MonoBehaviour {
	public UILabel scaleNameLabel;
	public string value;
	public string Value {
		get {
			return value;
		}
		// Keeps the field and the label in step. scaleNameLabel must be assigned.
		set {
			this.value = value;
			scaleNameLabel.text = value;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
