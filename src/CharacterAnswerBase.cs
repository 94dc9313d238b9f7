// One option of the answer panel: the character, or in the sentence game the sentence section it fills.
using UnityEngine;

public class CharacterAnswerBase : GlobalBase {

	public UILabel label;
	Character character;

	public Character Character {
		get { return character; }
	}

	public void SetCharacter(Character value, bool isSenetence, int sectNum) {
		character = value;
		if (!isSenetence) {
			label.text = value.Source;
		} else if (sectNum == 1) {
			label.text = value.Sentence.Section1;
		} else if (sectNum == 2) {
			label.text = value.Sentence.Section2;
		} else if (sectNum == 3) {
			label.text = value.Sentence.Section3;
		} else {
			label.text = value.Sentence.Section4;
		}
	}

	void OnClick() {
		GetComponentInParent<CharacterAnswersBase>().Choose(gameObject);
	}

	void ShowRight() {
		label.color = Color.green;
	}

	void ShowWrong() {
		label.color = Color.red;
	}
}
