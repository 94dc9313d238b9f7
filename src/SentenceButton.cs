/*
 * A sentence tile for a character that highlights the source string in the sentence and plays the
 * sentence's voice clip. Setting Character builds the label text, hides the label, loads the clip
 * and sets IsInit. Show reveals the label, plays its animation and voices the sentence. Click
 * replays the sound and plays the click animation.
 */
using UnityEngine;

public class SentenceButton :GlobalBase 
{

    public UILabel sentenceLabel;

    public AnimBase showAnim;

    public AnimBase clickAnim;


    private Character character;

    public Character Character
    {
        get { return character; }
        set 
        {
            // Nothing here checks for null. The Character, its Sentence, the Sentence text and
            // Source must all be set.
            character = value;
            if (sentenceLabel != null)
            {
                sentenceLabel.color = Color.white;
                // This uses the same colour markup as PhraseButton: dark grey text with each
                // source occurrence in red.
                sentenceLabel.text = "[232323]" + character.Sentence.Text.Replace(character.Source, "[ff0000]" + character.Source + "[-]") + "[-]";
                // The label stays hidden until Show is called.
                sentenceLabel.gameObject.SetActive(false);
            }

            AssetBundle b = getAssetBundleManager().getAssetBundle(SZUtil.getSentenceVoiceUrl(character.Sentence));
            if (b != null)
            {
                GameObject asset = (GameObject)b.mainAsset;
                audio.clip = asset.GetComponent<SentenceParam>().voice;
            }
            else
            {
                audio.clip = null;
            }
            IsInit = true;
        }
    }

    public void Hide()
    {
        sentenceLabel.gameObject.SetActive(false);
    }

    public void Show()
    {
        sentenceLabel.gameObject.SetActive(true);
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
