/*
 * Watches children whose type is named by childType. When their count changes, it snaps each child
 * except this object to the center at unit scale, can disable its collider, and sends method to
 * target with either true or this object.
 */
using UnityEngine;
using System;

public class DragContainerCenter : MonoBehaviour {
	public string childType;

	Type type;

	public GameObject target;
	public string method;
	public bool boolParamer;

	public int childNum=-1;
	public int oldChildNum=0;
	public bool isDisableChild=true;
	public bool isReadyToCheck=true;

	void Start () {
		type = Type.GetType(childType);
	}

	void CenterChild(){
		Component[] child = GetComponentsInChildren (type);
		childNum=child.Length;
		// The loop reruns only when the child count changes, that is, when a child joins or
		// leaves.
		if(oldChildNum==childNum)return;
		oldChildNum=childNum;
		foreach(Component c in child){
			if(!c.name.Equals(name)){
				c.gameObject.transform.localScale = Vector3.one;
				c.gameObject.transform.localPosition = Vector3.zero;
				if(isDisableChild){
					c.gameObject.GetComponent<BoxCollider>().enabled=false;
				}
				if(target!=null){
					if(boolParamer){
					target.SendMessage(method,true,SendMessageOptions.DontRequireReceiver);
					}else{
						target.SendMessage(method,gameObject,SendMessageOptions.DontRequireReceiver);
					}
				}
			
			}
							
		}
	}

	void Update () {
		if(isReadyToCheck)
		CenterChild ();
	}
}
