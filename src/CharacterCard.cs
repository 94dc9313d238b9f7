/*
 * Shows a character's spelling and source text, and holds its pronunciation clip loaded from an
 * asset bundle.
 */
using UnityEngine;

public class CharacterCard : GlobalBase {

	private Character character;

	public UILabel spellLabel;
	public UILabel ziLabel;

	public Character Character
	{
		get {
			return character;
		}
		set {
			character = value;
			spellLabel.text = character.Spell;
			ziLabel.text = character.Source;
			// A missing voice bundle leaves the clip null, and PlaySound then only logs.
			AssetBundle ab = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(character));
			if(ab != null) {
				GameObject go = (GameObject)ab.mainAsset;
				audio.clip = go.GetComponent<CharacterExtend>().voice;
			} else {
				audio.clip = null;
			}
			
			IsInit = true;
		}
	}

	public void PlaySound() {
		if(audio.clip == null) {
			Debug.Log("no Sound");
			return;
		}
		// Stopping first makes repeated calls restart from the beginning.
		audio.Stop();
		audio.Play();
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
