/*
 * Chains three asynchronous steps for one character: it fetches character cid from the server,
 * downloads its voice, then loads the voice asset bundle and gives its clip to playSound. Each
 * step names the next method on this game object as its callback.
 */
using UnityEngine;
using System.Collections;

public class loadAndDownloadTest : GlobalBase {
	public DataRequestBase dataRequest;
	public DownLoadBase downloadBase;
	public DownLoadBase loadBase;
	public string cid ="1";
	
	public UILabel ziLabel;
	public UILabel spellLabel;
	public Character character;
	
	public UIPlaySound playSound;
	
	public void LoadCharacter(){
		Hashtable table = new Hashtable();
		table.Add("method","getCharacter");
		table.Add("callBack","LoadCharacterCallBack");
		table.Add("cid",cid);
		dataRequest.PostToServer<Character>(gameObject,table,DataRequestBase.ServerType.Login,false,null);
		
	}
	
	/// <summary>
	/// Only code "1" fills the labels and continues the chain, and any other code stops here.
	/// </summary>
	void LoadCharacterCallBack(Hashtable ret){
			ServerMessage sm = ret["message"] as ServerMessage;
			if(sm.Code.Equals("1")){
				character = ret["info"] as Character;
				ziLabel.text = character.Source;
				spellLabel.text = character.Spell;
				DownloadVoice();
			}else{
				
			}
	}
	
	public void DownloadVoice(){
		StartCoroutine(downloadBase.DownloadCharacterVoiceCoroutine(character,gameObject,"DownloadVoiceFinish",false));
	}
	public void DownloadVoiceFinish(){
		Debug.Log("downloadFinish");
		string url = SZUtil.getCharacterVoiceUrl(character);
		StartCoroutine(loadBase.LoadAssetbundleByUrlCoroutine(url,gameObject,"LoadVoiceFinish"));
		
	}
	
	void LoadVoiceFinish(){
		// Looks up the bundle by the same voice URL it was loaded from, and its main asset must be
		// a GameObject that carries CharacterExtend.
		GameObject go = (GameObject)getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(character)).mainAsset;
		playSound.audioClip = go.GetComponent<CharacterExtend>().voice;
		
		Debug.Log("loadFinish");
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
