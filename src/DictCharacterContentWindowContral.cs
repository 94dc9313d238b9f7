/*
 * Content window for one dictionary character. Setting Character passes the character and its
 * DictCharacter to every content button, including inactive ones, then switches on the button
 * whose type matches type. The main music is muted while the window is enabled and unmuted when it
 * is destroyed.
 */
using UnityEngine;

public class DictCharacterContentWindowContral : GlobalBase
{
	public DictCharacterContentButtonBase[] buttons;
	
	public DictCharacter dictCharacter;

	public CharacterProficiencyShowItem proficiencyItem;

	private Character character;
	
	public DictCharacterContentButtonBase.ContentType type;
	
	public Character Character {
		get {
			return character;
		}
		// dictCharacter must already be set, since it is copied to each button here.
		set {
			character = value;
			if(proficiencyItem!=null)
			{
				proficiencyItem.CharacterId = character.Id;
			}
			
			buttons = GetComponentsInChildren<DictCharacterContentButtonBase>(true);
			foreach(DictCharacterContentButtonBase button in buttons)
			{
				button.dictCharacter = dictCharacter;
				button.Character = character;
			}
			
			ShowCard();
			
		}
	}
	void Start ()
	{
		
	}
	
	void OnEnable()
	{
		// Needs an object tagged MainMusic that carries a MuteAudioSource.
		GameObject MainMusicGO = GameObject.FindGameObjectWithTag("MainMusic");
		
		MuteAudioSource mainMusicMAS = MainMusicGO.GetComponent<MuteAudioSource>();
		mainMusicMAS.SetAudioSourceMuteTemp();
	}
	

	void OnDestroy()
	{
		GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
		if (mainMusic != null && mainMusic.GetComponent<MuteAudioSource>() != null) {
			mainMusic.GetComponent<MuteAudioSource>().SetAudioSourceUnMuteTemp();
		}
	}
	
	
	void ShowCard()
	{
		foreach(DictCharacterContentButtonBase button in buttons)
		{
			if(button.contentType == type)
			{
				button.toggle.value = true;
			}
		}
	}
	
	void Update ()
	{
	
	}

}
