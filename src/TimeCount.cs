// The visible timer of a question: counts the seconds since StartCount.
using UnityEngine;

public class TimeCount : MonoBehaviour {

	public UILabel label;
	public float time;
	bool counting;

	public void StartCount() {
		time = 0;
		counting = true;
	}

	void Update() {
		if (!counting) {
			return;
		}
		time += Time.deltaTime;
		if (label != null) {
			label.text = Mathf.FloorToInt(time).ToString();
		}
	}
}
