/*
 * Pairs a shown picture with its matching answer; serializable for inspector lists.
 */
using UnityEngine;


[System.Serializable]
public class FindSamePicPair{
	public Texture leftTexture;
	public Texture rightTexture;
}
