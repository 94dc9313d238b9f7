/*
 * Each frame, checks the drag-drop items under this container. An item whose name equals this
 * object's name is locked, reset, moved under target, and plays the sound. Any other item is moved
 * back under oldTarget.
 */
using UnityEngine;

public class DragDropContenerContral : MonoBehaviour {
	public UIDragDropContainer container;
	public GameObject target;
	public GameObject oldTarget;
	public bool isRight;
	public bool isPlaySound= false;

	void Start () {
		container = GetComponent<UIDragDropContainer> ();
		if(target==null){
			// When no target is assigned, matching items stay under this container.
			target=gameObject;
		}
	}

	void PlaySound(){
		// isPlaySound is set after the first play, so later matches stay silent while it remains
		// true.
		if (isPlaySound == false) {
			AudioClip audioClipTalk = (AudioClip)Resources.Load("Sound/Effects/sunflower_smile");
			NGUITools.PlaySound (audioClipTalk);
			isPlaySound = true;
		}
	}

	void CheckIsRight(){
		UIDragDropItem[] item = GetComponentsInChildren<UIDragDropItem> ();
		foreach(UIDragDropItem i in item){
			if(i.name.Equals(name)){
				i.gameObject.GetComponent<BoxCollider>().enabled=false;
				i.gameObject.GetComponent<CharacterJiugonggeChildContral>().ResetPosition();
				i.gameObject.transform.parent=target.transform;
				// isRight holds the result for whichever item the loop checked last.
				isRight=true;
				PlaySound();
			}else{
				i.gameObject.transform.parent=oldTarget.transform;
				if(i.gameObject.GetComponent<UIPanel>()!=null){
					i.gameObject.GetComponent<UIPanel>().enabled=false;
					i.gameObject.GetComponent<UIPanel>().enabled=true;
				}

				isRight=false;
			}
		}
	}

	void Update () {
		UIDragDropItem[] item = GetComponentsInChildren<UIDragDropItem> ();
		if (item != null&&item.Length>0) {
			CheckIsRight();
		}
	
	}
}
