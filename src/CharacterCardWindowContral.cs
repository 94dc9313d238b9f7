/*
 * Drives the card-learning window. Assigning a character resets the phrase grid and feeds the card
 * and grid. It marks the window ready, then plays the pronunciation followed by the phrase
 * animation.
 */
using UnityEngine;
using System.Collections;

public class CharacterCardWindowContral : CharacterWindowBase {

	public CharacterCard characterCard;
	public PhraseGrid phraseGrid;

	public override void OnEnable()
	{
		base.OnEnable ();
		ExternalInterfaceUtil.PageBegin("卡片识字");
	}

	public override void OnDestroy()
	{
		base.OnDestroy ();
		ExternalInterfaceUtil.PageEnd("卡片识字");
	}

	public override Character Character {
		get {
			return character;
		}
		set {
			base.Character = value;
			phraseGrid.Reset();
			characterCard.Character = character;
			phraseGrid.Character = character;
			phraseGrid.sentenceButton.Character = character;
			// Every GlobalBase on this object is flagged ready, so the isAllInit wait below can
			// finish.
			GlobalBase[] gbs = GetComponents<GlobalBase>();
			if(gbs != null) {
				foreach(GlobalBase g in gbs) {
					g.IsInit = true;
				}
			}
			IsInit= true;
            PlayAnim();     
			
			getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
		}
	}

	/// <summary>
	/// The phrase grid starts only after the card's voice stops playing.
	/// </summary>
	public override IEnumerator PlayAnimCoroutine() {
		while(!isAllInit()) {
			yield return null;
		}

		characterCard.PlaySound();
		while(characterCard.audio.isPlaying) {
			yield return null;
		}
		phraseGrid.PlayAnim();
	}
	
	void Update () {
	}
}
