/*
 * A tappable phrase tile that shows phrase text with the character's source string highlighted and
 * plays the phrase's voice clip. The Character must be set before Phrase. The Phrase setter does
 * all the setup and sets IsInit, which callers poll. Show and Click both replay the clip and play
 * their own animation if one is assigned.
 */
using UnityEngine;

public class PhraseButton : GlobalBase   
{

    public UILabel text;

    public AnimBase showAnim;

    public AnimBase clickAnim;

    private Phrase phrase;

    private Character character;

    public Character Character
    {
        get { return character; }
        set { character = value; }
    }

   	public Phrase Phrase
    { 
        get{return phrase;}
        set { 
            phrase = value;
            // If any of these is null, the setter returns before IsInit is set. A caller waiting
            // on IsInit then never proceeds.
            if (phrase == null || phrase.Text == null || character == null || character.Source == null) { return; }
            // The whole text is wrapped in the dark grey NGUI colour tag, and each occurrence of
            // the source string is wrapped in a red tag. For example, "ab" inside "xaby" becomes
            // [232323]x[ff0000]ab[-]y[-].
            text.text = "[232323]" + phrase.Text.Replace(character.Source, "[ff0000]" + character.Source + "[-]") + "[-]";
            // Moves the show animation right by 30 units per source character. A two-character
            // source gives 120 * 0.5 = 60.
            if (showAnim != null) { showAnim.transform.localPosition = new Vector3(120 * (character.Source.Length / 4f), 0, 0); }


            AssetBundle b = getAssetBundleManager().getAssetBundle(SZUtil.getPhraseVoiceUrl(phrase));
            if (b != null)
            {
                GameObject asset = (GameObject)b.mainAsset;
                audio.clip = asset.GetComponent<PhraseParam>().voice;
            }
            else
            {
                audio.clip = null;
            }
            // The collider is what lets NGUI deliver clicks to this tile.
            NGUITools.AddWidgetCollider(gameObject);
            IsInit = true;
        }
    }
	
    public void Show()
    {
        if (showAnim != null)
        {
            showAnim.PlayAnim();
        }
        PlaySound();
    }

    public void Click()
    {
        PlaySound();
        if (clickAnim != null)
        {
            clickAnim.PlayAnim();
        }
    }

    public void PlaySound()
    {
        if (audio.clip == null) { Debug.Log("no Sound"); return; }
        // Stopping first makes a repeated tap restart the clip from the beginning.
        audio.Stop();
        audio.Play();
    }






	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
	
}
