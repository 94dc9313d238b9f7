/*
 * Small hop built from NGUI tweens chained by finish callbacks: squash, spring 20 units up, drop
 * back to the origin, squash again and restore scale, then notify finishCallTarget. The step
 * durations, 0.3, 0.2, 0.2, 0.15 and 0.15 of animTime, add up to exactly animTime.
 */
using UnityEngine;

public class CharacterJumpAnimation : AnimationBase {

	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animTime = 0.5f;



	public void Reset()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().enabled = false;
		}
		
		if (GetComponent<TweenPosition>() != null)
		{
			GetComponent<TweenPosition>().enabled = false;
		}
		
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
	}

	public void PlayAnim( )
	{
		Reset();
	
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.3f, new Vector3(1.3f,0.7f,1f));
		

		scale.callWhenFinished = "anim2";
		scale.eventReceiver = gameObject;

	}

	void anim2()
	{
		TweenScale.Begin(gameObject,animTime * 0.2f,Vector3.one);
		// The position tween drives the chain here; the scale tween beside it has the same
		// duration and no callback.
		TweenPosition position = TweenPosition.Begin(gameObject,animTime * 0.2f, new Vector3(0,20,0));
		position.callWhenFinished = "anim3";
		position.eventReceiver = gameObject;
	}

	void anim3()
	{
		TweenPosition position = TweenPosition.Begin(gameObject,animTime * 0.2f, Vector3.zero);
		position.callWhenFinished = "anim4";
		position.eventReceiver = gameObject;
	}

	void anim4()
	{
		TweenScale  scale = TweenScale.Begin(gameObject, animTime * 0.15f,new Vector3(1.3f,0.7f,1f));
		scale.callWhenFinished = "anim5";
		scale.eventReceiver = gameObject;
	}

	void anim5()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.15f, Vector3.one);
		scale.callWhenFinished = "finish";
		scale.eventReceiver = gameObject;
	}

	void finish()
	{
		if(finishCallTarget != null && finishCallMethod != string.Empty){
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PlayBackAnim()
	{
		// Snaps back to unit scale at the origin with the tweens on this object disabled.
		Reset ();
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
