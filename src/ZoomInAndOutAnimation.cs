// The right-answer pulse of a picture: it grows a little and comes back to its size.
using UnityEngine;

public class ZoomInAndOutAnimation : AnimationBase {
	public float animTime = 0.5f;

	public void PlayAnim()
	{
		transform.localScale = Vector3.one;
		TweenScale scale = TweenScale.Begin(gameObject, animTime * 0.5f, new Vector3(1.2f, 1.2f, 1f));
		scale.callWhenFinished = "ZoomOut";
		scale.eventReceiver = gameObject;
	}

	void ZoomOut()
	{
		TweenScale.Begin(gameObject, animTime * 0.5f, Vector3.one);
	}
}
