using UnityEngine;

/// <summary>
/// mainContral is assigned by AddQuestion when the copy is placed.
/// </summary>
public class FindDifferentQuestion : MonoBehaviour {
	public FindDifferentMainContral mainContral;



	public ClickObjects clickObjects;
	public int answerNum;
	public AudioClip audioClip;

	public void SetHide(bool isShow){
		clickObjects.IsShow = isShow;
	}


	/// <summary>
	/// Forwards each found difference to the main controller, which counts toward answerNum.
	/// </summary>
	public void Right(){
		mainContral.CheckAnswer ();
	}

	public void Wrong(){
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
