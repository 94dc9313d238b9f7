// Grows its object from nothing to full size.
using UnityEngine;

public class GrowUpAnimation : MonoBehaviour {

	public float duration = 0.5f;

	public void PlayAnim() {
		transform.localScale = Vector3.zero;
		TweenScale.Begin(gameObject, duration, Vector3.one);
	}
}
