/*
 * Moves this UI item either back to its stored local position or onto another object, reparenting
 * it there, then disables and re-enables its UIPanel.
 */
using UnityEngine;
using SimpleSQL;

public class CharacterJiugonggeChildContral : MonoBehaviour {
	public Vector3 position;
	public GameObject positionObject;

	// Use this for initialization
	void Start () {
	}
	
	public void ResetPosition(){
		transform.localPosition = position;
	}

	public void MoveToPosition(){
		// Does nothing when no target object is set.
		if(positionObject != null){
			transform.localPosition = positionObject.transform.localPosition;
			transform.parent = positionObject.transform;
			GetComponent<UIPanel>().enabled = false;
			GetComponent<UIPanel>().enabled = true;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
