// The pictures and voice of a character's associate animation (the main asset of its associate bundle, or a
// component on it).
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssociateResource : MonoBehaviour {

	[Serializable]
	public class Structure {
		public List<Sprite> spriteList;
	}

	public Sprite blackSprite;
	public Sprite whiteSprite;
	public Sprite colorSprite;
	public List<Sprite> backSpriteList;
	public List<Structure> structureSpriteList;
	public List<float> timeConfig;
	public AudioClip voice;
}
