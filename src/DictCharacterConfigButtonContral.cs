/*
 * Shows one character in the dictionary configuration grid and lets a tap propose a new study
 * state, which is reported to configWindow as a pending change. State keeps the loaded value and
 * NewState the shown one; the codes "1" to "4" pick the learned, learning, unlearned and
 * not-studied backgrounds.
 */
using UnityEngine;

public class DictCharacterConfigButtonContral : GlobalBase {
	public UISprite background;
	public UILabel label;
	
	public DictConfigWindowContral configWindow;
	
	private DictCharacter dictCharacter;
	
	private string state;
	private string newState;

	public DictCharacter DictCharacter {
		get {
			return dictCharacter;
		}
		set {
			dictCharacter = value;
			label.text = dictCharacter.Source;
		}
	}
	
	public string State {
		get {
			return state;
		}
		set {
			state = value;
			NewState = value;
		}
	}
	
	public string NewState {
		get {
			return newState;
		}
		set {
			newState = value;
			if (value == "1") {
				background.spriteName = "常用字字典已学背景";
			} else if (value == "2") {
				background.spriteName = "常用字字典在学背景";
			} else if (value == "3") {
				background.spriteName = "常用字字典未学背景";
			} else if (value == "4") {
				background.spriteName = "常用字字典不学背景";
			}
		}
	}
	
	/// <summary>
	/// A tap on an unchanged item proposes a new state, and a tap on a changed one reverts it, so
	/// each item flips between its state and one alternative. Example: "3" taps to "4", then back
	/// to "3" with the change removed.
	/// </summary>
	public void ChangeState ()
	{
		if (state == newState) {
			ChangeStateParamer ();
		} else {
			ResetState ();
		}
	}
	
	
	void ChangeStateParamer ()
	{
		if (state == "1") {
			
			NewState = "3";
		} else if (state == "2") {
			// Learning items cannot be changed, and nothing is recorded for them.
			return;
		} else if (state == "3") {
			NewState = "4";
		} else if (state == "4") {
			NewState = "3";
		}
		
		configWindow.AddToUpdate (dictCharacter.Id, newState);
	}
	
	void ResetState ()
	{
				NewState = state;
				
				configWindow.RemoveUpdate (dictCharacter.Id);
		
	}

	#region Unity Interface
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	#endregion
}
