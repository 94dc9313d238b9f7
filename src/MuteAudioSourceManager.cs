using UnityEngine;
using System.Collections;

/// <summary>
/// Registry of mutable sources keyed by audioSourceFlag, holding one source per flag.
/// </summary>
public class MuteAudioSourceManager : MonoBehaviour {
	private Hashtable audioSourceTable;

	public MuteAudioSourceManager(){

	}
	/// <summary>
	/// 添加可以静音的类型
	/// </summary>
	/// <param name="audioSource">Audio source.</param>
	public void AddToManager(MuteAudioSource audioSource){
		if(audioSourceTable == null){
			audioSourceTable = new  Hashtable();
		}
		// The Hashtable indexer returns null for a missing key. A later registration with the same
		// flag replaces the earlier one.
		if(audioSourceTable[audioSource.audioSourceFlag]==null){
			audioSourceTable.Add (audioSource.audioSourceFlag, audioSource) ;
		}else{
			audioSourceTable[audioSource.audioSourceFlag] = audioSource;
		}
	}
	/// <summary>
	/// 只设置指定的静音
	/// </summary>
	/// <param name="flag">Flag.</param>
	public void SetMuteByFlag(string flag){
		// An unknown flag or an empty registry is ignored.
		if(audioSourceTable!=null && audioSourceTable[flag]!=null){
			((MuteAudioSource)audioSourceTable[flag]).SetAudioSourceMute();
		}
	}
	/// <summary>
	/// 只设置指定的非静音
	/// </summary>
	/// <param name="flag">Flag.</param>
	public void SetUnMuteByFlag(string flag){
		if(audioSourceTable!=null && audioSourceTable[flag]!=null){
			((MuteAudioSource)audioSourceTable[flag]).SetAudioSourceUnMute();
		}
	}
	/// <summary>
	/// 静音，或者解除静音
	/// </summary>
	/// <param name="toMute">If set to <c>true</c> to mute.</param>
	public void MuteOrUnMuteAll(bool toMute){
		// A no-op until something has been registered.
		if( audioSourceTable == null ) {
			return ;
		}
		
		foreach(DictionaryEntry entry in audioSourceTable)
		{
			object objTmp = entry.Value;
			if(objTmp!=null){
				if(toMute){
					((MuteAudioSource)objTmp).SetAudioSourceMute();
				}else{
					((MuteAudioSource)objTmp).SetAudioSourceUnMute();
				}
			}
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
