/*
 * Selectable item of the connection game: setting Group shows its sprite at native pixel size, and
 * AddToCheck sends this object to the method named by method on target.
 */
using UnityEngine;
using SimpleSQL;

public class ConnectionItem : MonoBehaviour
{
	public ConnectionGroup group;
	public UI2DSprite showSprite;

	public bool isRight;
	public bool isCheck;


	public GameObject target;
	public string method;



	public ConnectionGroup Group {
		get {
			return group;
		}
		set {
			group = value; 
			// The setter requires showSprite to be assigned.
			showSprite.sprite2D = group.sprite;
			showSprite.MakePixelPerfect ();
		}
	}

	// Use this for initialization
	void Start ()
	{
	}

	public void AddToCheck ()
	{
		// No error occurs if target has no receiver for method.
		target.SendMessage (method, gameObject, SendMessageOptions.DontRequireReceiver);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
