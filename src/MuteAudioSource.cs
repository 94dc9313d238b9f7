/*
 * Mutes or unmutes an AudioSource and stores the choice in GlobalParameterDict under
 * audioSourceFlag, so every component using the same flag shares it. The Temp methods change only
 * the source, and the unmute one restores the stored state. SetAudioSourceMute and
 * SetAudioSourceUnMute also store the value and update the toggle. On enable the component
 * registers with the mute manager, checking every half second until one exists. Start applies the
 * stored state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// mute audio source
/// </summary>
public class MuteAudioSource : GlobalBase 
{
	public AudioSource audioSource;
	public string audioSourceFlag;
	public bool isMute;
	public UIToggle toggle;
	
	public void SetAudioSourceMuteTemp()
	{
		audioSource.mute = true;
		isMute = true;
	}
	public void SetAudioSourceUnMuteTemp()
	{
		// The stored value wins. With no stored entry the source is unmuted.
		object obj = GlobalParameterDict.getValue(audioSourceFlag);
		if(obj != null)
		{
			isMute = (bool)obj;
		}
		else
		{
			isMute = false;
		}
		audioSource.mute = isMute;
	}
	
	public void SetAudioSourceMute()
	{
		audioSource.mute = true;
		isMute = true;
		
		GlobalParameterDict.setValue(audioSourceFlag, audioSource.mute);
		
		ChangeToggle();
	}
	
	public void SetAudioSourceUnMute()
	{
		audioSource.mute = false;
		isMute = false;
		GlobalParameterDict.setValue(audioSourceFlag, audioSource.mute);
		
		ChangeToggle();
	}
	
	public void ChangeAudioSourceMute()
	{
		// Flips the stored state. If nothing is stored yet, it flips the current isMute.
		object obj = GlobalParameterDict.getValue(audioSourceFlag);
		if (obj != null) {
			isMute = (bool)obj;
		}
		
		if (isMute)
		{
			SetAudioSourceUnMute();
		}
		else
		{
			SetAudioSourceMute();
		}
	}
	
	void ChangeToggle()
	{
		if (toggle != null) 
		{
			// The toggle shows sound on, so it is checked when not muted.
			toggle.value = !isMute;
		}
	}
	
	void GetNowMute()
	{
		object obj = GlobalParameterDict.getValue(audioSourceFlag);
		if (obj != null) {
			isMute = (bool)obj;
		}
		
		if(isMute)
		{
			SetAudioSourceMute();
		}
		else
		{
			SetAudioSourceUnMute();
		}
	}

	// Use this for initialization
	void OnEnable () {
		// Started by name so that the StopCoroutine by name in OnDisable can stop it.
		StartCoroutine("AddToManager");
	}
	
	void OnDisable()
	{
		StopCoroutine("AddToManager");
	}
	
	IEnumerator AddToManager()
	{
		while(getMuteAudioSourceManager() == null)
		{
			yield return new WaitForSeconds(0.5f);
		}
		getMuteAudioSourceManager().AddToManager(this);
	}
	
	void Start () {
		GetNowMute();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
