/*
 * Shows one character's proficiency as a coloured slider and, when a label is set, the character's
 * text. Setting CharacterId queries the statistics for the current student; setting
 * CharacterStatistics computes the fill, tints the slider and loads the character's text through
 * ShowCharacter. Send forwards this object to the target and method stored by InitMessageTarget.
 */
using UnityEngine;
using System;
public class CharacterProficiencyShowItem : GlobalBase {
	public RemoteDataManager remoteDataManager;
	public UILabel label;
	public UISlider slider;
	public float sliderValue;
	private string characterId;
	public Color startColor = Color.red;
	public Color endColor = Color.green;
	private CharacterStatistics characterStatistics;
	private GameObject target;
	private string method;
	public void InitMessageTarget (GameObject go, string methodString) {
		target = go;
		method = methodString;
	}
	public void Send () {
		// DontRequireReceiver means a target without that method raises no error.
		if(target != null && method != String.Empty) {
			target.SendMessage(method,gameObject,SendMessageOptions.DontRequireReceiver);
		}
    }
	public string CharacterId {
		get {
			return characterId;
		}
		set {
			characterId = value;
			GetCharacterStatistics();
		}
	}
	private void GetCharacterStatistics() {
		CharacterStatistics cs = null;
		try{
			cs = remoteDataManager.QueryCharacterStatistcs(getStudentInfoManager().Student.Sid,characterId,gameObject,"GetCharacterStatistics");
		}catch(UnityException e) {
			Debug.Log(e.Message);
			CharacterStatistics = null;
			return;
		}
		if(cs!=null){
			CharacterStatistics = cs;
		}
	}
	public CharacterStatistics CharacterStatistics {
		get {
			return characterStatistics;
		}
		set {				
			characterStatistics = value;
			if(value != null) {
				// Fill is (StudyCount*5 + RightCount*150/AnswerCount) / GLOBAL_MASTERY_SCORE,
				// capped at 1; e.g. 4 studies and 3 right of 5 answers give
				// (20+90)/GLOBAL_MASTERY_SCORE. With no answers the accuracy part is 0.
				sliderValue = float.Parse((characterStatistics.StudyCount * 5 + (characterStatistics.AnswerCount == 0 ? 0f : float.Parse(characterStatistics.RightCount.ToString()) * 150f/float.Parse(characterStatistics.AnswerCount.ToString()))).ToString()) / GlobalStaticParameter.GLOBAL_MASTERY_SCORE;
				if(sliderValue > 1f) {
					sliderValue = 1f;
				}
			}else {
				sliderValue = 0f;
			}
			// The colour moves from startColor at fill 0 to endColor at fill 1.
			Color c = Color.Lerp(startColor,endColor,sliderValue);
			slider.value = sliderValue;
			// A null or empty Id keeps the characterId already set.
			if(value != null && value.Id != null && value.Id != string.Empty)
				characterId = characterStatistics.Id;
			slider.foregroundWidget.color = c;
			IsInit = true;
			if(label != null) {
				ShowCharacter();
			}
		}
	}
	private void ShowCharacter(){
		DictCharacter dc = null;
		try {
			dc = remoteDataManager.QueryDictCharacterListById(characterId,gameObject,"ShowCharacter");
		}catch(UnityException e) {
			Debug.Log(e.Message);
			label.text = string.Empty;
			return;
		}
		if(dc!=null){
			label.text = dc.Source;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
