using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One question: a voice clip and the picture pairs to draw from.
/// </summary>
public class FindSameQuestion : MonoBehaviour {

	public AudioClip audioClip;
	public List<FindSamePicPair> itemList;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
