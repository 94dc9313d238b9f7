/*
 * Marks a clickable spot as found by placing a mark sprite sized to its collider, disabling the
 * collider and mirroring the mark onto the linked refItem. Show and Hide switch the sprite between
 * full and near-zero alpha.
 */
using UnityEngine;

public class ClickItem : MonoBehaviour {
	public ClickItem refItem;
	public bool isRight;

	public void SetRight(){
		// This guard ends the mutual refItem calls: the partner calls back into this method, finds
		// isRight true and returns.
		if (isRight == false) {
			isRight = true;
			GameObject go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/items/rightMark"));
			Vector3 size=GetComponent<BoxCollider>().size;
			go.transform.parent=gameObject.transform;
			go.transform.localScale=Vector3.one;
			go.transform.localPosition=Vector2.zero;
			go.transform.parent=gameObject.transform.parent;
			go.GetComponent<UISprite>().height=Mathf.FloorToInt( size.y);
			go.GetComponent<UISprite>().width=Mathf.FloorToInt(size.x);
			Util.AddDepth(go, Util.MaxDepth(gameObject));
			GetComponent<BoxCollider>().enabled=false;
			refItem.SetRight();
		}
	}

	public void Show(){
		GetComponent<UISprite>().alpha=1f;		
	}

	public void Hide(){
		GetComponent<UISprite>().alpha=1f/255f;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
