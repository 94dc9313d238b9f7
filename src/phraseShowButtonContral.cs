/*
 * Toggle button that switches between phrase and single-character display. Each tap swaps its
 * sprite and notifies a target with the mode it held before the tap.
 */
using UnityEngine;

public class phraseShowButtonContral : MonoBehaviour {
    public UISprite text;
    public GameObject target;
    public string method;
    public bool isPhrase = true;


    public bool IsPhrase
    {
        get { return isPhrase; }
        set {
            isPhrase = value;
            if (isPhrase)
            {
                text.spriteName = "识字字词切换-词";
            }
            else
            {
                text.spriteName = "识字字词切换-字";
            }
            text.MakePixelPerfect();

        }
    }

    public void ChangeContent() {

        // The message carries the old isPhrase value, so the receiver learns which state is being
        // left. The flip below sets the field directly rather than going through IsPhrase.
        // MakePixelPerfect then resizes the sprite to its native size.
        target.SendMessage(method, isPhrase, SendMessageOptions.DontRequireReceiver);
        if (isPhrase)
        {
            text.spriteName = "识字字词切换-字";
            isPhrase = false;
        }
        else
        {
            text.spriteName = "识字字词切换-词";
            isPhrase = true;
        }
        text.MakePixelPerfect();

    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
