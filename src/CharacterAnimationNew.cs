/*
 * Squash-and-stretch jump made of six chained NGUI tweens: each step starts a scale tween whose
 * finish callback names the next step, from PlayAnim through Press, Jump, Fall, FallBack and Rest
 * to finish. Step durations are fractions of animTime adding up to 1.4 times it, e.g. 0.7 seconds
 * for the default 0.5.
 */
using UnityEngine;

public class CharacterAnimationNew : AnimationBase {

	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animTime = 0.5f;
	public float JumpHeigh = 50f;
	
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
		// Resets to the local origin, so the jump is measured from the parent's position, not from
		// wherever the object was placed.
		transform.localPosition = Vector3.zero;
	}
	
	public void PlayAnim()
	{
		Reset();
		
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.2f, new Vector3(1.2f,0.8f,1f));
		
		scale.callWhenFinished = "Press";
		scale.eventReceiver = gameObject;
	}
	
	void Press()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.2f, new Vector3(1.4f,0.6f,1f));
		
		scale.callWhenFinished = "Jump";
		scale.eventReceiver = gameObject;
		
	}
	
	void Jump()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.3f, new Vector3(0.7f,1.3f,1f));
		// Rises JumpHeigh units above the origin while stretching tall; the position tween has no
		// callback, so only the scale tween advances the chain.
		TweenPosition.Begin(gameObject, animTime * 0.3f, new Vector3(0,JumpHeigh,1f));
		
		scale.callWhenFinished = "Fall";
		scale.eventReceiver = gameObject;
	}
	
	void Fall()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.3f, new Vector3(1.2f,0.8f,1f));
		// Overshoots 15 units below the origin, then FallBack rebounds to 10 above and Rest
		// settles at 0.
		TweenPosition.Begin(gameObject, animTime * 0.3f, new Vector3(0,-15f,1f));
		
		scale.callWhenFinished = "FallBack";
		scale.eventReceiver = gameObject;
	}
	
	void FallBack()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.2f, new Vector3(0.9f,1.1f,1f));
		TweenPosition.Begin(gameObject, animTime * 0.2f, new Vector3(0,10f,1f));
		
		scale.callWhenFinished = "Rest";
		scale.eventReceiver = gameObject;
	}
	
	void Rest()
	{
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.2f, new Vector3(1f,1f,1f));
		TweenPosition.Begin(gameObject, animTime * 0.2f, new Vector3(0,0,1f));
		
		scale.callWhenFinished = "finish";
		scale.eventReceiver = gameObject;
	}
	
	void finish(){
		if(finishCallTarget != null && finishCallMethod != string.Empty){
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnEnable()
	{
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
