/*
 * Check mark pop: squashes to 0.8 by 1.1 over 80 percent of animTime, then anim2, called by the
 * NGUI finish callback, returns to unit scale in the remaining 20 percent.
 */
using UnityEngine;

public class CheckAnimation : AnimationBase {
	public float animTime = 0.5f;

	public void Reset()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().enabled = false;
		}
		
		transform.localScale = Vector3.one;
	}

	public void PlayAnim()
	{
		Reset ();
		
		TweenScale  scale = TweenScale.Begin(gameObject,animTime * 0.8f,new Vector3(0.8f, 1.1f, 1f));
		scale.callWhenFinished = "anim2";
		scale.eventReceiver = gameObject;
	}

	void anim2()
	{
		TweenScale.Begin(gameObject, animTime * 0.2f, Vector3.one);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
