/*
 * Wraps one item's animation steps. Playing starts the first step or a chosen one. The item
 * reports its end either by running finishCall or by sending callWhenFinish to eventReciver.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAnimItemControl : MonoBehaviour
{

	[SerializeField]
	public List<AnimBase> animList;

	public GameObject eventReciver;
	public EventDelegate finishCall;
	public string callWhenFinish;

	public void ResetToStart()
	{
		foreach(AnimBase ins in animList)
		{
			ins.ResetToStart();
		}
	}
	
	public void PlayAnim()
	{
		if(animList.Count > 0)
		{
			animList[0].PlayAnim();
		}
	}

	public void Finish()
	{
		if(finishCall != null)
		{
			finishCall.Execute();
		}
	}

	public void CallEnd()
	{
		// Does nothing unless both a receiver and a non-empty message name are set.
		if(eventReciver != null && callWhenFinish != string.Empty)
		{
			eventReciver.SendMessage(callWhenFinish, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void SetColiderEnable()
	{
		if(GetComponentInChildren<BoxCollider>() != null){
			GetComponentInChildren<BoxCollider>().enabled = true;
		}
	}

	public void SetColiderDisable()
	{
		if(GetComponentInChildren<BoxCollider>() != null){
			GetComponentInChildren<BoxCollider>().enabled = false;
		}
	}

	public void PlayAnimIndex(int index)
	{
		// Out-of-range indexes are ignored, so items without that step stay idle.
		if(index >= 0 && index < animList.Count)
		{
			animList[index].PlayAnim();
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
