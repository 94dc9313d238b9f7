/*
 * Drives the associative-learning window for one character. Setting Character halts anything still
 * playing, pushes the character to the card, phrase grid and sentence button, and loads the
 * illustration resource from an asset bundle. It then starts the intro. The intro waits for all
 * parts to be ready, plays the card's pronunciation and then fades in the illustration. PlayPhrase
 * switches to the phrase view instead.
 */
using UnityEngine;
using System.Collections;

public class CharacterAssociateWindowContral : CharacterWindowBase {

	public CharacterCard characterCard;
	public AssociateAnimPlay associateAnimPlay;
	public AnimBase imgsAnim;
	public PhraseGrid phraseGrid;
	public SentenceButton sentenceButton;

	public override void OnEnable()
	{
		base.OnEnable ();
		// Opening and closing page events share the same label.
		ExternalInterfaceUtil.PageBegin("联想识字");
	}

	public override void OnDestroy()
	{
		base.OnDestroy ();
		ExternalInterfaceUtil.PageEnd("联想识字");
	}

	/// <summary>
	/// false replays the character intro; true switches to phrases.
	/// </summary>
	public void ShowPhraseOrCharacter(bool isShowPhrase) {
		if(!isShowPhrase) {
			PlayAnim();
		} else {
			PlayPhrase();
		}
	}

	public override Character Character {
		get {
			return character;
		}
		
		set {
			base.Character = value;
			StopAllCoroutines();
			associateAnimPlay.StopAllCoroutines();
			associateAnimPlay.audio.Stop();
			characterCard.StopAllCoroutines();
			characterCard.audio.Stop();
			characterCard.Character = character;
			phraseGrid.Character = character;
			sentenceButton.Character = character;

			// The bundle's main asset is either the AssociateResource itself or a GameObject
			// carrying one.
			UnityEngine.Object prefab = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterGifsUrl(character)).mainAsset;
			if(prefab.GetType() == typeof(AssociateResource)) {
				associateAnimPlay.resource = (AssociateResource)prefab;
			} else {
				associateAnimPlay.resource =((GameObject)prefab).GetComponent<AssociateResource>();
			}
			IsInit= true;
			
			GetComponent<WindowBase>().IsInit = true;
			PlayAnim();


			
			// Records one study count each time a character is assigned.
			getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
		}
	}

	
	public void PlayPhrase() {
		// Stops the intro by name so its delayed fade-in cannot land on top of the phrase view.
		StopCoroutine("PlayAnimCoroutine");
		StartCoroutine("PlayPhraseCoroutine");
	}

	public IEnumerator PlayPhraseCoroutine() {
		phraseGrid.Reset();
		sentenceButton.Hide();
		while(!isAllInit()) {
			yield return null;
		}

		characterCard.GetComponent<AnimBase>().PlayAnimFromNow();
		imgsAnim.PlayBackAnim();
		associateAnimPlay.Hide();
		phraseGrid.PlayAnim();
	}

	/// <summary>
	/// Init leaves the illustration transparent until the card's voice has finished plus one
	/// second; Show then fades it in.
	/// </summary>
	public override IEnumerator PlayAnimCoroutine() {
		phraseGrid.Reset();
		sentenceButton.Hide();
		while(!isAllInit()) {
			yield return null;
		}
		characterCard.GetComponent<AnimBase>().ResetToStart();
		imgsAnim.ResetToStart();
		associateAnimPlay.Init();
		characterCard.PlaySound();
		while(characterCard.audio.isPlaying) {
			yield return null;
		}
		yield return new WaitForSeconds(1);
		characterCard.GetComponent<AnimBase>().PlayAnim();
		imgsAnim.PlayAnim();
		associateAnimPlay.Show();
	}
	
	void Update() {
	}
}
