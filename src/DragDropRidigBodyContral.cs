/*
 * Holds a dragged rigidbody kinematic and then flings it. Update stores the pointer position every
 * frame, and on release the force is the pointer's movement since that frame multiplied by
 * forceSpeed.
 */
using UnityEngine;

public class DragDropRidigBodyContral : MonoBehaviour {
	public Rigidbody ridigbody;
	public float forceSpeed = 10;
	private Vector3 lastPosition;

	public void SetKinematic(bool flag){
		if (ridigbody == null) {
			ridigbody = GetComponent<Rigidbody> ();
		}
		ridigbody.isKinematic = flag;
	}

	public void EnableKinematic(){
		SetKinematic (true);
	}

	public void DisableKinematic(){
		SetKinematic (false);
		//飞出速度
		Vector3 v = Input.mousePosition;
		if(Input.touchCount>0){
			v = Input.GetTouch(0).position;
		}
		// For example, if the pointer moved 5 px right since the last Update and forceSpeed is 10,
		// the force is (50, 0, 0).
		Vector3 v3 = new Vector3 ((v.x - lastPosition.x) * forceSpeed, (v.y - lastPosition.y) * forceSpeed,0);
		ridigbody.AddForce (v3);
	}

	// Use this for initialization
	void Start () {
		if (ridigbody == null) {
			ridigbody = GetComponent<Rigidbody> ();
		}
	}


	// Update is called once per frame
	void Update () {
		lastPosition = Input.mousePosition;
		if (Input.touchCount > 0) {
			lastPosition = Input.GetTouch (0).position;
		}
	}
}
