/*
 * Shows one story page by fading its panel in over 0.2 seconds, playing its voice clip once the
 * fade ends, and waiting for the audio to stop before telling its StoryControl the page is
 * finished. PageHide fades a visible page out and then deactivates it, or deactivates it at once
 * if it was not showing.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class StoryPage : MonoBehaviour {

	public AudioClip clip;
	public StoryControl storyControl;
	public bool isShowing;

	public void PlayPage()
	{
		isShowing=true;
		ShowAnim();
	}

	private void ShowAnim()
	{
		GetComponent<UIPanel>().alpha=0;
		TweenAlpha alpha=gameObject.AddComponent<TweenAlpha>();
		alpha.enabled=false;
		alpha.from=0.0f;
		alpha.to=1.0f;
		alpha.duration=0.2f;
		// When the fade-in ends the tween calls PlayVoice on this object by name.
		alpha.callWhenFinished="PlayVoice";
		alpha.eventReceiver=gameObject;
		alpha.ignoreTimeScale=false;
		alpha.ResetToBeginning();
		alpha.PlayForward();
	}

	private void PlayVoice()
	{
		audio.Stop();
		audio.clip=clip;
		audio.Play();
		StopAllCoroutines();
		StartCoroutine("WaitAudioPlay");
	}

	private IEnumerator WaitAudioPlay()
	{
		// Polls once per frame until the clip stops playing.
		while(audio.isPlaying)
		{
			yield return null;
		}
		PageFinish();
	}

	private void PageFinish()
	{
		storyControl.PageFinish();
	}

	private void HideAnim()
	{
		// Fades to 0 over 0.2 seconds, then DisableSelf deactivates the object.
		TweenAlpha alpha= TweenAlpha.Begin(gameObject,0.2f,0.0f);
		alpha.callWhenFinished="DisableSelf";
		alpha.eventReceiver=gameObject;
	}

	private void DisableSelf()
	{
		isShowing=false;
		GetComponent<UIPanel>().alpha=0;
		gameObject.SetActive(false);
	}

	public void PageHide()
	{
		if(isShowing)
		{
			HideAnim();
		}else{
			DisableSelf();
		}
	}

	void Start () {
		if(storyControl==null)
		{
			// Falls back to the nearest StoryControl among the parents when none is assigned.
			storyControl=GetComponentInParent<StoryControl>();
		}
		GetComponent<UIPanel>().alpha=0;
	}
	
	void Update () {
	
	}
}
