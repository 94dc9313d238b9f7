/*
 * Holds the spoken audio clip of one sentence on its object.
 */
using UnityEngine;

public class SentenceParam : MonoBehaviour {
	public AudioClip voice;//句子读音
}
