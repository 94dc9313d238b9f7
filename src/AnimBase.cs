// Plays the NGUI tweens of its object and children (those not under another AnimBase) together, forward or back,
// and reports the end: forward → callList runs and eventReciver gets callWhenFinish; back → eventReciver gets callWhenBackFinish.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gathers the tweens of this object and all its children, inactive ones too, and keeps those whose
/// nearest AnimBase upward is this one, so a nested AnimBase's tweens are left to it.
/// </summary>
public class AnimBase : MonoBehaviour {

	public List<EventDelegate> callList;
	public GameObject eventReciver;
	public string callWhenFinish;
	public string callWhenBackFinish;

	bool isPlaying;
	bool isForward;

	List<UITweener> GetTweens()
	{
		List<UITweener> list = new List<UITweener>();
		foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
		{
			if (tween.GetComponentInParent<AnimBase>() == this)
			{
				list.Add(tween);
			}
		}
		return list;
	}

	/// <summary>
	/// 所有动画回到起始状态
	/// </summary>
	public void ResetToStart()
	{
		// Clearing isPlaying first stops Update from reporting a finish; each tween is disabled so
		// it no longer advances, and sampled at factor 0 so it shows its start state at once.
		isPlaying = false;
		foreach (UITweener tween in GetTweens())
		{
			tween.enabled = false;
			tween.tweenFactor = 0f;
			tween.Sample(0f, false);
		}
	}

	/// <summary>
	/// 正向播放
	/// </summary>
	public void PlayAnim()
	{
		foreach (UITweener tween in GetTweens())
		{
			tween.PlayForward();
		}
		isForward = true;
		isPlaying = true;
	}

	/// <summary>
	/// 从当前状态继续正向播放
	/// </summary>
	public void PlayAnimFromNow()
	{
		PlayAnim();
	}

	/// <summary>
	/// 反向播放，结束后通知eventReciver
	/// </summary>
	public void PlayBackAnim()
	{
		foreach (UITweener tween in GetTweens())
		{
			tween.PlayReverse();
		}
		isForward = false;
		isPlaying = true;
	}

	/// <summary>
	/// 播放tweenGroup为group的动画（如循环提示动画）
	/// </summary>
	public void PlayAnimByGroup(int group)
	{
		// Unlike PlayAnim, this does not skip tweens of nested AnimBase objects and does not set
		// isPlaying, so no finish call follows.
		foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == group)
			{
				tween.PlayForward();
			}
		}
	}

	/// <summary>
	/// 停止tweenGroup为group的动画并回到起始状态
	/// </summary>
	public void StopAnimByGroup(int group)
	{
		foreach (UITweener tween in GetComponentsInChildren<UITweener>(true))
		{
			if (tween.tweenGroup == group)
			{
				tween.enabled = false;
				tween.tweenFactor = 0f;
				tween.Sample(0f, false);
			}
		}
	}

	void Update()
	{
		if (!isPlaying)
		{
			return;
		}
		foreach (UITweener tween in GetTweens())
		{
			// Only enabled Once-style tweens on active objects hold the finish back; looping or
			// ping-pong tweens, and tweens on hidden objects, never do.
			if (tween.style == UITweener.Style.Once && tween.enabled && tween.gameObject.activeInHierarchy)
			{
				return;
			}
		}
		// Cleared before the callbacks so one of them can start a new play, which sets isPlaying
		// again, and each play reports its finish once.
		isPlaying = false;
		if (isForward)
		{
			if (callList != null)
			{
				foreach (EventDelegate eventDelegate in callList)
				{
					eventDelegate.Execute();
				}
			}
			if (eventReciver != null && callWhenFinish != null && callWhenFinish != string.Empty)
			{
				eventReciver.SendMessage(callWhenFinish, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (eventReciver != null && callWhenBackFinish != null && callWhenBackFinish != string.Empty)
		{
			eventReciver.SendMessage(callWhenBackFinish, SendMessageOptions.DontRequireReceiver);
		}
	}
}
