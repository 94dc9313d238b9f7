/*
 * One toggle button in a character content window, for the card, associate, situation or structure
 * view. Setting Character hides the associate, situation and structure buttons when the matching
 * resource URL is null or empty. Turning the toggle on checks the VIP rules, loads the character
 * and shows the view through showObject; turning it off destroys that view.
 */
using UnityEngine;

public class DictCharacterContentButtonBase : GlobalBase {
	public ShowObject showObject;
	public UIToggle toggle;
	public Character character;
	public DownLoadBase downloadBase;	
	public DictCharacter dictCharacter;
	
	public enum ContentType
	{
		Card,Associate,Situation,Structure
	}
	
	public ContentType contentType;
	
	public ShowObject showVIPOnly;
	
	public Character Character {
		get {
			return character;
		}
		set {
			character = value;
			// init ui data
			switch(contentType)
			{
				// The card button is never hidden.
				case ContentType.Card:
					break;
				case ContentType.Associate:
					if(SZUtil.getCharacterGifsUrl(character) == null || SZUtil.getCharacterGifsUrl(character) == string.Empty)
					{
						gameObject.SetActive(false);
					}
					
					break;
				case ContentType.Situation:
					if(SZUtil.getCharacterSituationUrl(character) == null || SZUtil.getCharacterSituationUrl(character) == string.Empty)
					{
						gameObject.SetActive(false);
					}
					
					break;
				case ContentType.Structure:
					if(SZUtil.getCharacterWriteUrl(character) == null || SZUtil.getCharacterWriteUrl(character) == string.Empty)
					{
						gameObject.SetActive(false);
					}
					
					break;
				
			}
		}
	}



	/// <summary>
	/// Non-VIP students cannot open the three extra views for characters with Sort above 20 or
	/// whose lesson has Sort above 2; the card view stays open to them.
	/// </summary>
	public void StateChange ()
	{
		if (toggle.value) {
			if(!getStudentInfoManager().IsVIP)
			{
				if(dictCharacter.Sort>20||(getDBManager().FindBookLessonByKey(dictCharacter.Lid) != null&&getDBManager().FindBookLessonByKey(dictCharacter.Lid).Sort>2))
				{
					if(contentType == ContentType.Associate || contentType==ContentType.Situation || contentType == ContentType.Structure)
					{
						showVIPOnly.ShowNoRet();
						return;	
					}
				}
			}

			ShowContent ();
		} else {
			CloseContent ();
		}
	}
	
	public void ShowContent ()
	{
		LoadCharacter ();
	}
	
	public void CloseContent ()
	{
			showObject.DestoryObject ();
	}
	
	
	/// <summary>
	/// All four types run the same card load coroutine, with LoadComplete as its named callback.
	/// </summary>
	void LoadCharacter ()
	{
		switch(contentType)
		{
			case ContentType.Card:
				StartCoroutine(downloadBase.LoadCharacterInCardCoroutine (character, gameObject, "LoadComplete"));
				break;
			case ContentType.Associate:
				StartCoroutine(downloadBase.LoadCharacterInCardCoroutine (character, gameObject, "LoadComplete"));
				break;
			case ContentType.Situation:
				StartCoroutine(downloadBase.LoadCharacterInCardCoroutine (character, gameObject, "LoadComplete"));
				break;
			case ContentType.Structure:
				StartCoroutine(downloadBase.LoadCharacterInCardCoroutine (character, gameObject, "LoadComplete"));
				break;
		}
		
	}
	
	/// <summary>
	/// Shows the view, hands it the character and starts its animation.
	/// </summary>
	void LoadComplete()
	{
			GameObject cwGo = showObject.Show ();
			cwGo.GetComponent<CharacterWindowBase> ().Character = character;
			cwGo.GetComponent<CharacterWindowBase> ().PlayAnim ();
	}

	#region Unity Interface
	/// <summary>
	/// Lays out the parent grid once this button starts; GetComponent&lt;UIGrid&gt; on the parent
	/// must find a grid.
	/// </summary>
	void Start ()
	{	
		transform.parent.gameObject.GetComponent<UIGrid> ().Reposition ();
	}
	
	void Update ()
	{
	}
	#endregion
}
