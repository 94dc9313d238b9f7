// The wrong-answer shake of a picture: it moves aside and back to where it stood.
using UnityEngine;

public class ShakeAnimation : AnimationBase {
	public float animTime = 0.3f;
	public float distance = 10f;
	Vector3 startPosition;

	public void PlayAnim()
	{
		startPosition = transform.localPosition;
		TweenPosition position = TweenPosition.Begin(gameObject, animTime * 0.5f, startPosition + new Vector3(distance, 0f, 0f));
		position.callWhenFinished = "ShakeBack";
		position.eventReceiver = gameObject;
	}

	void ShakeBack()
	{
		TweenPosition.Begin(gameObject, animTime * 0.5f, startPosition);
	}
}
