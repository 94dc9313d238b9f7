using UnityEngine;
using SimpleSQL;

public class DailySortItem :MonoBehaviour
{
	public string sort;
	public Transform parent;
	public Texture texture;
	/// <summary>
	/// Returns the item to its slot under parent at unit scale and zero offset, and makes it
	/// clickable again.
	/// </summary>
	public void ResetToParent(){
		transform.parent = parent;
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
		GetComponent<BoxCollider>().enabled = true;
	}
	// Use this for initialization
	void Start ()
	{	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
