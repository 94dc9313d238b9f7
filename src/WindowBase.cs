/*
 * Opens a popup when enabled and tears it down on Close. Show scales the window up from zero, or
 * plays its AnimBase, and fades the background from 0 to backgroundto. Close reverses both and
 * destroys the whole GameObject once the window animation ends, or at once if there is no window.
 * When callWhenClose is set, Close also sends callMethod to calltarget, or up its parents if
 * isCallUpwards is set.
 */
using UnityEngine;
using System;
using SimpleSQL;
using System.Security.Cryptography;

public class WindowBase : GlobalBase {

	public GameObject background;
	public GameObject window;
	public float backgroundto = 1f;
	public float animTime = 0.2f;

	public GameObject calltarget;
	public string callMethod;
	public bool callWhenClose;
	public bool isCallUpwards = false;


	public virtual void OnEnable(){
		this.Show ();
	}

	public virtual void Show(){
		if(window!=null){
			//调用动画效果
			if(window.GetComponent<AnimBase>()!=null){
				window.GetComponent<AnimBase>().ResetToStart();
				window.GetComponent<AnimBase>().PlayAnim();
			}else{
				window.transform.localScale = Vector3.zero;
				TweenScale.Begin(window,animTime,Vector3.one);
			}

		}
		if(background!=null){
			TweenAlpha.Begin (background, 0, 0);
			TweenAlpha.Begin(background,animTime,backgroundto);
		}
	}

	public virtual void Close(){
		if(window!=null){
			if(window.GetComponent<AnimBase>()!=null){
				window.GetComponent<AnimBase>().eventReciver = this.gameObject;
				window.GetComponent<AnimBase>().callWhenBackFinish = "DestroySelf";
				window.GetComponent<AnimBase>().PlayBackAnim();
			}else{
				TweenScale bScale= TweenScale.Begin(window,animTime,Vector3.zero);
				bScale.AddOnFinished(new EventDelegate(this, "DestroySelf"));
			}
		}else{
			DestroySelf();
		}
		if(background!=null){
			TweenAlpha.Begin(this.background,animTime,0);
		}
		//是否需要回调
		if(callWhenClose && calltarget!=null){
			if(!this.isCallUpwards){
				this.calltarget.SendMessage(this.callMethod,SendMessageOptions.DontRequireReceiver);
			}else{
				this.calltarget.SendMessageUpwards(this.callMethod,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void DestroySelf(){
		try{
			if(this.gameObject != null) GameObject.Destroy(this.gameObject);
		}catch(Exception){
			
		}
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
