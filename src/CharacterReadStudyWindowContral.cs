// The read step: a button for each of the day's characters (their voices loaded first); the chosen one reads
// its character and the others stop.
using System.Collections.Generic;
using UnityEngine;

public class CharacterReadStudyWindowContral : InitDataBase {

	public UIGrid grid;
	public GameObject itemPrefab;
	public DownLoadBase downloadBase;

	public override List<Character> Data {
		get { return base.Data; }
		set {
			base.Data = value;
			StartCoroutine(downloadBase.LoadCharactersAndSentenceVoiceCoroutine(value, gameObject, "LoadFinish"));
		}
	}

	void LoadFinish() {
		foreach (Character c in Data) {
			GameObject item = (GameObject)Instantiate(itemPrefab);
			item.initGameObjectTransform(grid.gameObject);
			CharacterReadButtonContral button = item.GetComponent<CharacterReadButtonContral>();
			button.window = this;
			button.Data = c;
		}
		grid.Reposition();
		IsInit = true;
		processContralBase.StepFinish();
	}

	public void PlayChild(CharacterReadButtonContral child) {
		foreach (CharacterReadButtonContral button in grid.GetComponentsInChildren<CharacterReadButtonContral>()) {
			if (button != child) {
				button.audio.Stop();
				button.Stop();
			}
		}
		child.PlaySound();
	}
}
