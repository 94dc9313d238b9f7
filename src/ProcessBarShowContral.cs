/*
 * Animates a slider and a label from zero up to a new value. The Value setter resets progress,
 * stops any running coroutines, and starts ShowSlider and ShowText for whichever of slider and
 * valueLabel is set. The slider's target is value divided by total; the text counts up to value
 * itself, between prefix and suffix.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProcessBarShowContral : MonoBehaviour
{
		public UISlider slider;
		public UILabel valueLabel;
		public string prefix;
		public string suffix;
		public float total;
		private float value;
		//进度条的值
		private float sliderValue;
		//文字的值
		private float textValue;
		//滑块最终的值
		public float sliderToValue;
		//文字最终的值
		private float textToValue;
		//滑块增量
		public float sliderStep;
		//文字增量
		public float textStep;
		//显示时间
		public float showTime = 0.2f;

		public float Value {
				get {
						return value;
				}
				set {
						this.value = value;
						sliderValue = 0;
						textValue = 0;

						sliderToValue = value / total;
						textToValue = value;
						if (slider != null) {
								slider.value = 0;
						}

						// Stopping first keeps an older animation from running against the new
						// targets.
						StopAllCoroutines ();

						if (slider != null) {
								StartCoroutine ("ShowSlider");
						}
						if (valueLabel != null) {
								StartCoroutine ("ShowText");
						}

				}
		}

		IEnumerator ShowSlider ()
		{
				// The step is sized to finish in about showTime: with deltaTime floored at 0.02,
				// 0.2 / 0.02 gives 10 frames, so a target of 0.5 steps by 0.05.
				float speed = Time.deltaTime;
				if (speed < 0.02f) {
						speed = 0.02f;
				}
				sliderStep = sliderToValue / (showTime / speed);

				while (slider.value < sliderToValue) {
						slider.value += sliderStep;
						yield return null;
				}
				slider.value = sliderToValue;
		}

		IEnumerator ShowText ()
		{
				float speed = Time.deltaTime;
				if (speed < 0.02f) {
						speed = 0.02f;
				}
				textStep = textToValue / (showTime / speed);
				// A zero step is replaced by 1, so a zero target skips the loop and shows its
				// final text at once.
				if (textStep == 0) {
						textStep = 1;
				}

				while (textValue < textToValue) {
						textValue += textStep;
						valueLabel.text = prefix + Mathf.CeilToInt (textValue).ToString () + suffix;
						yield return null;
				}
				// The final text is rounded and replaces the last ceiling-rounded step, which can
				// overshoot the target.
				valueLabel.text = prefix + Mathf.Round (textToValue) + suffix;
		}

		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{

		}
}
