/*
 * Fades or animates a view in whenever it is enabled and out on Close, running callShowList after
 * the show and callEndList after the hide. With an AnimBase on the object, its animations are
 * used. Otherwise a TweenAlpha of animTime seconds calls ShowFinish or Hide by name on this
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewBase : MonoBehaviour {

	public float animTime = 0.2f; //动画播放的时间
	public bool isShow;
	public List<EventDelegate> callShowList;
	public List<EventDelegate> callEndList;

	public virtual void OnEnable(){
		this.Show ();
	}

	public virtual void Show(){
		if(this.GetComponent<AnimBase>()!=null){
			this.GetComponent<AnimBase>().ResetToStart();
			this.GetComponent<AnimBase>().PlayAnim();
			// In the AnimBase path ShowFinish is not used; the show callbacks are handed to
			// AnimBase instead.
			this.GetComponent<AnimBase>().callList = this.callShowList;
		}else{
			// A zero-duration tween first snaps alpha to 0, so the fade always starts fully
			// transparent.
			TweenAlpha.Begin (this.gameObject, 0, 0);
			TweenAlpha tweenAlpha = TweenAlpha.Begin (this.gameObject, animTime, 1);
			tweenAlpha.callWhenFinished = "ShowFinish";
			tweenAlpha.eventReceiver = this.gameObject;
		}
		isShow = true;
	}

	private void ShowFinish(){
		if(callShowList!=null && callShowList.Count>0){
			foreach(EventDelegate  eventDelegate in callShowList){
				eventDelegate.Execute();
			}
		}
	}

	public virtual void Close(){
		if(this.GetComponent<AnimBase>()!=null){
			this.GetComponent<AnimBase>().eventReciver = this.gameObject;
			this.GetComponent<AnimBase>().callWhenBackFinish = "Hide";
			this.GetComponent<AnimBase>().PlayBackAnim();
		}else{
			TweenAlpha tweenAlpha = TweenAlpha.Begin(this.gameObject, animTime, 0);
			tweenAlpha.callWhenFinished = "Hide";
			tweenAlpha.eventReceiver = this.gameObject;
		}
	}

	private void Hide(){
		if(callEndList!=null && callEndList.Count>0){
			foreach(EventDelegate  eventDelegate in callEndList){
				eventDelegate.Execute();
			}
		}
		isShow = false;
	}

	void Start () {
	
	}

	void Update () {

	}
}
