/*
 * Drives the context-learning window. Assigning a character loads the card and a situation prefab
 * from an asset bundle, hides the play button and plays the card intro. ShowSituation instantiates
 * the prefab inside content, replacing any earlier instance. PlaySentence forwards to that
 * instance.
 */
using UnityEngine;
using System.Collections;

public class CharacterSituationWindowContral : CharacterWindowBase {

	public CharacterCard characterCard;
	public GameObject playButton;
	public GameObject situation;
	public GameObject prefab;
	public GameObject content;

	public override void OnEnable()
	{
		base.OnEnable ();
		ExternalInterfaceUtil.PageBegin("语境识字");
	}

	public override void OnDestroy()
	{
		base.OnDestroy ();
		ExternalInterfaceUtil.PageEnd("语境识字");
	}
	
	public override Character Character {
		get {
			return character;
		}
		
		set {
			base.Character = value;
			characterCard.Character = character;
			IsInit= true;
			
			// The bundle's main asset must be a GameObject; the cast has no fallback.
			prefab = (GameObject)getAssetBundleManager().getAssetBundle(SZUtil.getCharacterSituationUrl(character)).mainAsset;
			GetComponent<WindowBase>().IsInit = true;
			playButton.SetActive(false);
			PlayAnim();
		}
	}

	public override IEnumerator PlayAnimCoroutine() {
		while(!isAllInit()) {
			yield return null;
		}
		characterCard.GetComponent<AnimBase>().ResetToStart();
		characterCard.PlaySound();
		while(characterCard.audio.isPlaying) {
			yield return null;
		}
		// After the voice ends, a one-second pause comes before the card animation.
		yield return new WaitForSeconds(1);
		characterCard.GetComponent<AnimBase>().PlayAnim();
	}

	public void ShowButton() {
		playButton.SetActive(true);
	}

	/// <summary>
	/// Each call destroys the previous instance before instantiating a new one.
	/// </summary>
	void ShowSituation() {
		if(situation != null) {
			Destroy(situation);
		}
		situation = (GameObject)Instantiate(prefab);
		situation.transform.parent = content.transform;
		situation.transform.localScale = Vector3.one;
		situation.transform.localPosition = new Vector3(-9, 0, 0);
		// Raises the instance's depth by this window's current maximum depth.
		Util.AddDepth(situation,Util.MaxDepth(gameObject));
		situation.SetActive(true);
	}

	public void PlaySentence()
	{
		// Does nothing until ShowSituation has created an instance.
		if(situation != null){
			situation.GetComponent<SituationContral>().PlaySentence();
		}
	}

	void Start () {
		
	}
    	
	// Update is called once per frame
	void Update () {
		
	}

}
