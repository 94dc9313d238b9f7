/*
 * Holds a character list and forwards Next and Pre to a process controller. That controller is
 * either assigned through InitContral or found lazily among the parents on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InitDataBase : GlobalBase {

	public ProcessContralBase processContralBase;
	List<Character> data;

	public virtual List<Character> Data {
		get {
			return this.data;
		}
		set {
			data = value;
		}
	}

	public virtual void InitData(List<Character> list)
	{
		Data = list;
	}

	public virtual void InitContral(ProcessContralBase obj)
	{
		processContralBase = obj;
	}

	private ProcessContralBase GetProcessContral(){
		if(processContralBase == null){
			processContralBase = GetComponentInParent<ProcessContralBase>();
		}
		if(processContralBase != null){
			return processContralBase;
		}
		return null;
	}

	public virtual void Next(){
		// If no controller is found, the call on null throws, and the exception is logged instead
		// of propagated.
		try {
				GetProcessContral().Next();
		} catch (Exception e) {
			Debug.LogException(e);
		}
	}
	public virtual void Pre(){
		try {
				GetProcessContral().Pre();
		} catch (Exception e) {
			Debug.LogException(e);
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

}
