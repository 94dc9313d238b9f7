/*
 * Forwards play and stop requests for one animation group number to the AnimBase on the same
 * GameObject.
 */
using UnityEngine;

public class AnimGroupPlayBase : MonoBehaviour {
	
	public int group;

	public void PlayAniGroup(){
		this.GetComponent<AnimBase>().PlayAnimByGroup(group);
	}

	public void StopAniGroup(){
		this.GetComponent<AnimBase>().StopAnimByGroup(group);
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
