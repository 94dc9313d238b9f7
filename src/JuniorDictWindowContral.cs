/*
 * Adapts the dictionary window to the student's junior book. OnEnable and ChangeBook set NowBookId
 * from StudentConfig.JuniorBid. AddToGrid marks each character button as junior, gives it that bid
 * and links it back to this window.
 */
using UnityEngine;

public class JuniorDictWindowContral : DictWindowContral {

	public BookSelectButtonContral selectButton;

	/// <summary>
	/// The override does not call the base OnEnable; it only sets the book id.
	/// </summary>
	public override void OnEnable ()
	{

		NowBookId =getStudentInfoManager().StudentConfig.JuniorBid;
	}

	public void ChangeBook() {
		
		NowBookId =getStudentInfoManager().StudentConfig.JuniorBid;
		// Also refreshes the linked book selector button so it shows the new book.
		selectButton.ChangeBook ();
	}

	public override void AddToGrid (DictCharacter dictCharacter)
	{
		GameObject g = Instantiate (itemPrefab) as GameObject;
		
		Util.initGameObjectTransform (g, grid.gameObject);
		
		Util.AddDepth (g, maxDepth);

		g.GetComponent<DictCharacterButtonContral> ().dictType = DictCharacterButtonContral.DictType.junior;
		g.GetComponent<DictCharacterButtonContral> ().bid=getStudentInfoManager().StudentConfig.JuniorBid;
		
		g.GetComponent<DictCharacterButtonContral> ().DictCharacter = dictCharacter;
		// The button's show object is parented to this window.
		g.GetComponent<DictCharacterButtonContral> ().showObject.parentObj = gameObject;
		g.GetComponent<DictCharacterButtonContral> ().dictWindow=this;
		
	}
	
	
}
