/*
 * When enabled, collects the drag-drop items under this object into itemList. InitCharacter fills
 * each item's label with the character's Source text and turns off its collider. Every frame,
 * isFinish is set to whether all item colliders are off.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class CharacterJiugonggeContral : MonoBehaviour
{
	public List<GameObject> itemList;
	public Character character;
	public bool isFinish;
	
	bool isInit = false;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
		InitItemList ();
	}

	void InitItemList ()
	{
		UIDragDropItem[] children = GetComponentsInChildren<UIDragDropItem> ();
		// A list already filled in the inspector is kept; children are gathered only when the list
		// is null or empty.
		if (itemList == null || itemList.Count == 0) {
			itemList = new List<GameObject> ();
			foreach (UIDragDropItem item in children) {
				itemList.Add (item.gameObject);
			}
		} 
		isInit = true;
	}

	public void InitCharacter ()
	{
		foreach (GameObject go in itemList) {
			go.GetComponent<BoxCollider> ().enabled = false;
			go.GetComponentInChildren<UILabel> ().text = character.Source;
		}
	}

	void CheckFinish ()
	{
		// If itemList is empty the loop never runs, so isFinish stays false.
		bool realIsFinish = false;
		foreach (GameObject go in itemList) {
			if (go.GetComponent<BoxCollider> ().enabled) {
				realIsFinish = false;
				break;
			} else {
				realIsFinish = true;
			}
		}
		isFinish = realIsFinish;
	}

	// Update is called once per frame
	void Update ()
	{
		CheckFinish ();
	}
	
}
