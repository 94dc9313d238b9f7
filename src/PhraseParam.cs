/*
 * Component holding one serialized AudioClip for its object.
 */
using UnityEngine;

public class PhraseParam : MonoBehaviour {
	public AudioClip voice;//词语读音
}
