// The answer panel of a character question: the right character and the others as options in random order; a
// chosen option is sent to target's method.
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnswersBase : GlobalBase {

	public UIGrid grid;
	public GameObject itemPrefab;
	public bool isSenetence;
	public int sectNum;
	public Character rightCharacter;
	public GameObject target;
	public string method;

	List<Character> characters;
	bool disabled;

	public List<Character> Characters {
		set { characters = value; }
	}

	/// <summary>
	/// Old items are cleared first, so repeated calls never pile up options.
	/// </summary>
	public void Show() {
		Remove();
		disabled = false;
		// Copied, so adding the right character leaves the set list unchanged. The list must be
		// set before Show.
		List<Character> list = new List<Character>(characters);
		list.Add(rightCharacter);
		foreach (Character c in Util.randomList<Character>(list)) {
			GameObject item = (GameObject)Instantiate(itemPrefab);
			item.initGameObjectTransform(grid.gameObject);
			item.GetComponent<CharacterAnswerBase>().SetCharacter(c, isSenetence, sectNum);
		}
		grid.Reposition();
	}

	public void Choose(GameObject item) {
		// After DisableAll, choices are ignored until the next Show.
		if (!disabled) {
			target.SendMessage(method, item, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void DisableAll() {
		disabled = true;
	}

	public void Remove() {
		foreach (Transform t in grid.GetChildList()) {
			// Destroy only takes effect at the end of the frame. Detaching first keeps
			// grid.Reposition from laying out the old items.
			t.parent = null;
			Destroy(t.gameObject);
		}
	}
}
