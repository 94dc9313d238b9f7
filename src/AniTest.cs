using UnityEngine;

public class AniTest : MonoBehaviour {
	
	/// <summary>
	/// Group 99 is shared with StopAniGroup; needs an AnimBase on this object.
	/// </summary>
	public void PlayAniGroup(){
		GetComponent<AnimBase>().PlayAnimByGroup(99);
	}
	
	public void StopAniGroup(){
		GetComponent<AnimBase>().StopAnimByGroup(99);
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
