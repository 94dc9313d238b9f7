/*
 * Base for animations driven by NGUI tweens on the same object: Reset rewinds and disables any
 * scale, position or rotation tween, PlayAnim starts from that reset, and finish notifies the
 * configured target by message. Subclasses override PlayAnim and call finish, and OnEnable replays
 * the animation automatically when PlayOnStart is set.
 */
using UnityEngine;

public class AnimationInterface : MonoBehaviour {

	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animationTime = 0.5f;
	public AnimationCurve curve = AnimationCurve.Linear(0, 0, 1, 1);
	public string flag;
	public int sort;
	public bool isLoop;
	public bool PlayOnStart;

	public virtual void Reset()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().ResetToBeginning();
			GetComponent<TweenScale>().enabled = false;
		}
		
		if (GetComponent<TweenPosition>() != null)
		{
			GetComponent<TweenPosition>().ResetToBeginning();
			GetComponent<TweenPosition>().enabled = false;
		}

		if (GetComponent<TweenRotation>() != null)
		{
			GetComponent<TweenRotation>().ResetToBeginning();
			GetComponent<TweenRotation>().enabled = false;
		}

	}

	public virtual void PlayAnim()
	{
		Reset();
	}

	virtual public void finish(){
		if(finishCallTarget != null && finishCallMethod != string.Empty){
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}


	/// <summary>
	/// Runs on every enable, not only the first, so a reactivated object replays its animation.
	/// </summary>
	virtual public void OnEnable()
	{
		if(PlayOnStart){
			PlayAnim();
		}
	}


	void Start()
	{

	}


	void Update()
	{
	}

}
