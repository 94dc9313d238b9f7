// The root of a situation prefab: reads its sentences (textAnim) one after another, each followed by its key
// words; mutes and unmutes its sounds while a key word's zoom window plays.
using System.Collections;
using UnityEngine;

public class SituationContral : MonoBehaviour {

	public void PlaySentence() {
		StopAllCoroutines();
		StartCoroutine(PlaySentenceCoroutine());
	}

	IEnumerator PlaySentenceCoroutine() {
		foreach (textAnim text in GetComponentsInChildren<textAnim>()) {
			text.PlaySelfVoice();
			yield return new WaitForSeconds(text.voice.length);
			text.PlayVoice();
			yield return new WaitForSeconds(text.keyLabels[0].voice.length);
		}
	}

	/// <summary>
	/// 句子读完：交给所在的情景窗口显示重播按钮
	/// </summary>
	void ShowButton() {
		transform.parent.SendMessageUpwards("ShowButton", SendMessageOptions.DontRequireReceiver);
	}

	void MuteAll() {
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>(true)) {
			source.mute = true;
		}
	}

	void MuteFalseAll() {
		foreach (AudioSource source in GetComponentsInChildren<AudioSource>(true)) {
			source.mute = false;
		}
	}
}
