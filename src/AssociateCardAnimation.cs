/*
 * Card that grows into view at its starting local position, then starts the AssociateAnimPlay
 * child, and can be shrunk and faded toward toPosition or brought back. mPosition is captured in
 * Start and is the home that ShowAndPlay and MoveCenter return to, so it must be read before any
 * move. Each move first disables the existing scale and position tweens so a new tween starts from
 * the current state.
 */
using UnityEngine;

public class AssociateCardAnimation : AnimationBase {

	public Vector3 mPosition;
	public Vector3 toPosition;
	// Use this for initialization
	void Start () {
		
		// Starts invisible at zero scale until ShowAndPlay grows it.
		transform.localScale = Vector3.zero;
		
		TweenAlpha.Begin(gameObject,0,1);
		SpriteRenderer[] gifs = GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer gif in gifs){
			gif.color = new Color(1,1,1,1);	
		}
		
		mPosition = transform.localPosition;
	}
	
	public void ShowAndPlay()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().enabled = false;
		}
		
		if (GetComponent<TweenPosition>() != null)
		{
			GetComponent<TweenPosition>().enabled = false;
		}
		
		
		transform.localPosition = mPosition;
		transform.localScale = Vector3.zero;
		
		TweenScale scale = TweenScale.Begin(gameObject,0.5f,Vector3.one);
		scale.eventReceiver = gameObject;
		// When the 0.5 second grow ends, NGUI sends PlayGifs to this object, so the child
		// animation only starts once the card is full size.
		scale.callWhenFinished = "PlayGifs";
		
	}
	
	public void PlayGifs()
	{
		TweenAlpha.Begin(gameObject,0,1);
		SpriteRenderer[] gifs = GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer gif in gifs){
			gif.color = new Color(1,1,1,1);	
		}
		
		GetComponentInChildren<AssociateAnimPlay>().PlayAnim();
	}
	
	public void MoveLeft()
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
		
		TweenScale.Begin(gameObject,0.5f,new Vector3(0.4f,0.4f,0.4f));
		TweenAlpha.Begin(gameObject,0.5f,0f);
		// Silences the child's sound and stops its coroutines so the card is quiet while it
		// recedes.
		GetComponentInChildren<AssociateAnimPlay>().audio.Stop();
		GetComponentInChildren<AssociateAnimPlay>().StopAllCor();
		SpriteRenderer[] gifs = GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer gif in gifs){
			// Alpha 0 hides every sprite renderer at once, inactive ones included, while the NGUI
			// alpha tween fades the card over 0.5 seconds.
			gif.color = new Color(1,1,1,0);	
		}
		TweenPosition.Begin(gameObject,0.5f,toPosition);
	}
	
	
	public void MoveCenter()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().enabled = false;
		}
		
		if (GetComponent<TweenPosition>() != null)
		{
			GetComponent<TweenPosition>().enabled = false;
		}
		
		TweenScale.Begin(gameObject,0.5f,Vector3.one);
		TweenPosition.Begin(gameObject,0.5f,mPosition);
		TweenAlpha.Begin(gameObject,0.5f,1f);
		SpriteRenderer[] gifs = GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer gif in gifs){
			gif.color = new Color(1,1,1,1);	
		}
	}
	
	public void Hide()
	{
		transform.localScale = Vector3.zero;
	}
	
	
	
	// Update is called once per frame
	void Update () {
	}
}
