/*
 * On each enable, replays the animation on animTarget, which defaults to this object: it sends
 * PlayAnim to an AnimationBase component there and rewinds and disables every NGUI tween under it,
 * inactive ones included. Then it plays forward either the first active tween found or, with
 * playAll set, all of them. AnimFinish relays completion to target by message.
 */
using UnityEngine;

public class spriteAnim:situationAnimBase {
	public GameObject animTarget;
	
	public GameObject target;
	public string method;
	
	public bool playAll;
	
	void OnEnable(){
		if(animTarget == null){
			animTarget = this.gameObject;
		}
		
		if( animTarget.GetComponent<AnimationBase>() != null){
			animTarget.GetComponent<AnimationBase>().SendMessage("PlayAnim",SendMessageOptions.DontRequireReceiver);
		}
		
		UITweener[] tweener = animTarget.GetComponentsInChildren<UITweener>(true);
		
		if(tweener != null && tweener.Length>0 && animTarget.GetComponentInChildren<UITweener>() != null){
			foreach(UITweener twn in tweener){
				twn.ResetToBeginning();
				twn.enabled = false;
			}
			
			if(animTarget.GetComponentInChildren<UITweener>() != null){
				if(!playAll){
					animTarget.GetComponentInChildren<UITweener>().PlayForward();
				}else{
					foreach(UITweener twn in tweener){
						twn.ResetToBeginning();
						twn.PlayForward();
					}
				}
			}
		}
	}
	
	public void AnimFinish()
	{
		target.SendMessage(method,SendMessageOptions.DontRequireReceiver);
	}
	
	void Start(){
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
