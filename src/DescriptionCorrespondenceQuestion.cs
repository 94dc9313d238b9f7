/*
 * Data for one description question: text, audio, candidate textures and the name of the right
 * one.
 */
using UnityEngine;
using System.Collections.Generic;

public class DescriptionCorrespondenceQuestion : MonoBehaviour {

	public List<Texture> itemList;
	public string rightName;
	public AudioClip audioClip;
	public string des;  
	void Start () {
	}
	
	void Update () {
	}
}
