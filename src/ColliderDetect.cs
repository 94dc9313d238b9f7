/*
 * On each collision, switches the attached SphereCollider to a trigger and straight back, then
 * runs every delegate in OnCollider.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class ColliderDetect : MonoBehaviour
{
	public List<EventDelegate> OnCollider = new List<EventDelegate> ();

	public ColliderDetect ()
	{
	}

	void OnCollisionEnter (Collision collision)
	{
		GetComponent<SphereCollider> ().isTrigger = true;
		GetComponent<SphereCollider> ().isTrigger = false;
		EventDelegate.Execute (OnCollider);
	}
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
