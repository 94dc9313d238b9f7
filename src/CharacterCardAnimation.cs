/*
 * Card whose sprite and label pop open, wait, slide left and, in the PlayAnim path, fade off and
 * notify finishTarget. PlayAnim runs anim2, anim3, a 3 second wait, moveLeft, anim4, a 2 second
 * wait, then moveDispear and finish; PlayAnim2 runs anim5, anim6 and a 3 second wait before
 * moveLeft2, which only slides and reports nothing. Steps are chained through NGUI finish
 * callbacks and Invoke, and Reset cancels pending invokes so a replay does not pick up a leftover
 * step.
 */
using UnityEngine;

public class CharacterCardAnimation : AnimationBase {

	public Vector3 mPosition;
	public GameObject  finishTarget;
	public string finishMethod;
	// Use this for initialization
	void Start () {
		// Home position captured once; Reset and every slide are measured from it.
		mPosition = transform.localPosition;
	}
	
	void Reset()
	{
		// Cancels waits still pending from a previous run; without this a replay could slide left
		// in the middle of its pop.
		CancelInvoke ("moveLeft");
		CancelInvoke ("moveLeft2");
		CancelInvoke ("moveDispear");
		if(GetComponent<TweenScale>() != null){
			GetComponent<TweenScale>().enabled = false;
		}

		if(GetComponent<TweenPosition>() != null){
			GetComponent<TweenPosition>().enabled = false;
		}

		if(GetComponent<TweenAlpha>() != null){
			GetComponent<TweenAlpha>().enabled = false;
		}

		// Uses the first UISprite and the first UILabel found among the children; these are the
		// two parts that pop.
		if(gameObject.GetComponentInChildren<UISprite>().gameObject.GetComponent<TweenScale>() != null){
			gameObject.GetComponentInChildren<UISprite>().gameObject.GetComponent<TweenScale>().enabled = false;
		}

		if(gameObject.GetComponentInChildren<UILabel>().gameObject.GetComponent<TweenScale>() != null){
			gameObject.GetComponentInChildren<UILabel>().gameObject.GetComponent<TweenScale>().enabled = false;
		}

		

		transform.localPosition = mPosition; 

		// A zero-duration alpha tween restores full opacity at once after moveDispear faded the
		// card.
		TweenAlpha.Begin (this.gameObject, 0f, 1f);
	}

	public void PlayAnim()
	{
		Reset ();

		// Zero height at half width, so the pop grows from a flat line to 0.8 by 1.1 and then
		// settles at 1 by 1.
		gameObject.GetComponentInChildren<UISprite> ().gameObject.transform.localScale = new Vector3 (0.5f, 0f, 1f);

		gameObject.GetComponentInChildren<UILabel> ().gameObject.transform.localScale = new Vector3 (0.5f, 0f, 1f);

		TweenScale  scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject,0.4f, new Vector3(0.8f, 1.1f, 1f));
		TweenScale.Begin (gameObject.GetComponentInChildren<UILabel> ().gameObject, 0.4f, new Vector3 (0.8f, 1.1f, 1f));

		scale.callWhenFinished = "anim2";
		scale.eventReceiver = gameObject;

	}

	public void PlayAnim2()
	{
		Reset ();
		gameObject.GetComponentInChildren<UISprite> ().gameObject.transform.localScale = new Vector3 (0.5f, 0f, 1f);

		gameObject.GetComponentInChildren<UILabel> ().gameObject.transform.localScale = new Vector3 (0.5f, 0f, 1f);
		
		TweenScale  scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject,0.4f, new Vector3(0.8f, 1.1f, 1f));
		TweenScale.Begin (gameObject.GetComponentInChildren<UILabel> ().gameObject, 0.4f, new Vector3 (0.8f, 1.1f, 1f));

		scale.callWhenFinished = "anim5"; 
		scale.eventReceiver = this.gameObject;

	}

	void anim5()
	{
		TweenScale  scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject,0.15f, Vector3.one);
		TweenScale.Begin (gameObject.GetComponentInChildren<UILabel> ().gameObject, 0.15f, Vector3.one);

		scale.callWhenFinished = "anim6";
		scale.eventReceiver = this.gameObject;

	}

	void anim6()
	{
		Invoke ("moveLeft2", 3.0f);
	}

	void anim2 ()
	{
		TweenScale  scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject,0.15f, Vector3.one);
		TweenScale.Begin (gameObject.GetComponentInChildren<UILabel> ().gameObject, 0.15f, Vector3.one);

		scale.callWhenFinished = "anim3";
		scale.eventReceiver = this.gameObject;
	}

	void anim3 ()
	{
		Invoke ("moveLeft", 3.0f);
	}

	void moveLeft ()
	{
		// Slides 250 units left of home; e.g. a home x of 100 ends at x -150.
		TweenPosition  position = TweenPosition.Begin (this.gameObject, 0.5f, new Vector3 (mPosition.x-250, mPosition.y, mPosition.z));
		position.callWhenFinished = "anim4";
		position.eventReceiver = this.gameObject;
	}

	void moveLeft2 ()
	{
		TweenPosition.Begin (this.gameObject, 0.5f, new Vector3 (mPosition.x-250, mPosition.y, mPosition.z));
	}

	void anim4 ()
	{
		Invoke ("moveDispear", 2f);
	}

	void moveDispear ()
	{
		// Moves to 600 units left of home while fading out, and finish fires when the slide ends.
		TweenPosition  position = TweenPosition.Begin (this.gameObject, 0.5f, new Vector3 (mPosition.x - 600, mPosition.y, mPosition.z));
		TweenAlpha.Begin (this.gameObject, 0.5f, 0f);
		position.callWhenFinished = "finish";
		position.eventReceiver = this.gameObject;
	}

	void finish ()
	{
		if (finishTarget != null && finishMethod != null && !finishMethod.Equals (string.Empty)) {
			finishTarget.SendMessage(finishMethod, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
