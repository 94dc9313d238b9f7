/*
 * One answer tile of the description-matching game: ShowRight fades in its tick sprite, ShowWrong
 * plays a child animation and locks the tile, and Reset undoes both before the next question.
 */
using UnityEngine;

public class DescriptionCorrespondenceItem : MonoBehaviour {
	public bool isRight;
	public UISprite rightSprite;
	public Color defaultColor;

	public void ShowRight(){
		rightSprite.gameObject.SetActive (true);
		// A zero-length tween to zero alpha comes first, so the one-second fade starts from
		// invisible each time.
		TweenAlpha.Begin (rightSprite.gameObject,0f, 0f);
		TweenAlpha.Begin (rightSprite.gameObject,1f, 1f);
	}

	public void ShowWrong(){
		GetComponentInChildren<AnimationBase> ().gameObject.SendMessage ("PlayAnim", SendMessageOptions.DontRequireReceiver);
		GetComponent<BoxCollider> ().enabled = false;
		GetComponent<UIButton> ().tweenTarget.GetComponent<UISprite> ().color = defaultColor;
		GetComponent<UIToggle> ().value = true;
	}

	public void Reset(){
		rightSprite.gameObject.SetActive (false);
		GetComponent<UIToggle> ().value = false;
		GetComponent<BoxCollider>().enabled=true;
		GetComponent<UIButton> ().tweenTarget.GetComponent<UISprite> ().color = defaultColor;
	}

	void Start () {
		rightSprite.gameObject.SetActive (false);
		defaultColor = GetComponent<UIButton> ().tweenTarget.GetComponent<UISprite> ().color;
	}
	
	void Update () {
	
	}
}
