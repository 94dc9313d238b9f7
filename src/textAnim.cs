/*
 * Sentence with highlighted keywords: once the keyword children have their text, it colours the
 * whole sentence, shades each keyword inside it and drives narration. PlaySelfVoice plays the
 * sentence clip and then shows a pointer above the keyword at firstIndex; PlayVoice plays the
 * first keyword's clip and then messages target with method.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class textAnim : situationAnimBase {
	public string backText;
	public UILabel backLabel;
	public List<keyTextAnim> keyLabels;
	public AudioClip voice;
	public GameObject target;
	public string method;
	public int firstIndex;
	public GameObject point;
	public string keyShadowColorString = "efefef";
	public string backColorString = "000000";
	
	void Start(){
		backText = backLabel.text;
		backLabel.MakePixelPerfect();
		
		StopCoroutine("IsReady");
		StartCoroutine("IsReady");
	}
	
	IEnumerator IsReady(){
		bool ready = false;
		
		
		// Checks once per frame until no keyword has an empty keyText, filling in one per pass, so
		// InitLabel can find every keyword in the sentence.
		while(!ready){
			ready = true;
			foreach(keyTextAnim keyText in keyLabels){
				if(keyText.keyText == string.Empty){
					keyText.keyText = keyText.keyLabel.text;
					keyText.keyLabel.MakePixelPerfect();
					ready = false;
					break;
				}
			}
			
			yield return null;
		}
		
		
		InitLabel();
	}
	
	public void Reset()
	{
	}
	
	public void PlayVoice(){
		keyLabels[0].PlayVoice();
		CancelInvoke("Finish");
		// Finish waits for this object's own voice length, not the length of the keyword clip
		// being played.
		Invoke("Finish", voice.length);
	}
	
	public  void DestroyPoint(){
		if(point != null){
			Destroy(point);
		}
	}
	
	public void ShowPoint(){
		DestroyPoint();
		point = Instantiate(Resources.Load("Prefabs/Items/point")) as GameObject;
		GameObject keyObj = keyLabels[firstIndex].gameObject;
		Vector3 pointPosition = keyObj.transform.localPosition;
		
		point.transform.parent = this.transform;
		
		Util.AddDepth(point,Util.MaxDepth(keyObj));
		
		point.transform.localPosition = new Vector3(pointPosition.x,pointPosition.y+50);
		point.transform.localScale = Vector3.one;
	}
	
	
	public void PlaySelfVoice()
	{
		audio.clip = voice;
		audio.Stop();
		audio.Play();
		
		CancelInvoke("ShowPoint");
		Invoke("ShowPoint",voice.length);
	}
	
	void Finish(){
		target.SendMessage(method,SendMessageOptions.DontRequireReceiver);
	}
	
	
	void InitLabel()
	{
		GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
		
		UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
		
		foreach(UILabel label in labelList){
			label.SetFont(fontObject.GetComponent<UIFont>());
			label.color = Color.white;
			if(label != backLabel){
				// Every other label, keyword labels among the children included, is wrapped in the
				// back colour tag.
				label.text = "[" + backColorString +"]" + label.text + "[-]";
			}
			
			label.MakePixelPerfect();
		}
		
		backLabel.text = backText;
		
		foreach(keyTextAnim key in keyLabels){
			// Wraps each keyword occurrence in the shadow colour, e.g. with the default colour,
			// cat in "a cat sat" becomes "a [efefef]cat[-] sat".
			backLabel.text = backLabel.text.Replace(key.keyText,"[" + keyShadowColorString +"]" + key.keyText +"[-]");
		}
		
		// The outer tag colours the rest of the sentence; each inner [-] steps back from the
		// keyword colour to this one.
		backLabel.text = "[" + backColorString +"]" + backLabel.text + "[-]";
		NGUITools.MakePixelPerfect(backLabel.transform);
	}
	
	void OnEnable(){
		
		GetComponent<GrowUpAnimation> ().PlayAnim ();
		
		GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
		
		UILabel[] labelList = GetComponentsInChildren<UILabel>(true);
		
		foreach(UILabel label in labelList){
			label.SetFont(fontObject.GetComponent<UIFont>());
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	}
}
