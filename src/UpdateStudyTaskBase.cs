/*
 * Subclasses override UpdateTask, and UpdateFinish sends the message named by method to target
 * when target exists and method is not empty.
 */
using UnityEngine;
using System.Collections;

public class UpdateStudyTaskBase : GlobalBase {
	public DataRequestBase dataRequestBase;
	public GameObject target;
	public string method;
	
	public virtual void UpdateTask ( ) {}
	public virtual void UpdateFinish ( Hashtable ret ) {
		if(target!=null && method!=string.Empty){
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}
	}
}
