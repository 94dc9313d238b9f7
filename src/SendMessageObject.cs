/*
 * Fires one Unity message by name, or an EventDelegate when no method name is set, from the
 * lifecycle hook picked by type; no hook matches Custom, so Send must then be called by other
 * code.
 */
using System;
using UnityEngine;
public class SendMessageObject:MonoBehaviour
{
	public enum SendType{
	
		SendMessage,SendMessageUpwards,BroadcastMessage,
	}
	public enum Type{
		Start,Awake,OnEnable,Update,OnGUI,Custom,
	}
	public GameObject target;
	public string method;
	public EventDelegate eventDelegate;
	public SendMessageObject.SendType sendType;

	public SendMessageObject.Type type;
	public SendMessageObject ()
	{
	}
	public void Send(){
		if (target == null) {
			// The fallback is stored in target, so later calls reuse this object.
			target = gameObject;	
		}
		// A non-empty method takes priority over eventDelegate; DontRequireReceiver keeps a
		// missing handler from raising an error.
		if (method != null & method != string.Empty) {
			if (sendType == SendType.SendMessage) {
				target.SendMessage(method,SendMessageOptions.DontRequireReceiver);
			}else if(sendType == SendType.SendMessageUpwards){
				target.SendMessageUpwards(method,SendMessageOptions.DontRequireReceiver);
			}else if(sendType == SendType.BroadcastMessage){
				target.BroadcastMessage(method,SendMessageOptions.DontRequireReceiver);
			}
		}  else if (eventDelegate != null) {
			
				eventDelegate.Execute();		
			
		}
	}
	void Start(){
		if (type == Type.Start) {
			Send();	
		}
	}
	void Awake(){
		if (type == Type.Awake) {
			Send();	
		}
	}
	void OnEnable(){
		if (type == Type.OnEnable) {
			Send();	
		}
	}
	/// <summary>
	/// OnGUI can run several times per frame, so this type may send repeatedly.
	/// </summary>
	void OnGUI(){
		if (type ==Type.OnGUI) {
			Send();	
		}
	}
	/// <summary>
	/// Sends every frame while the component is enabled.
	/// </summary>
	void Update(){
		if (type == Type.Update) {
			Send();	
		}
	}
}
