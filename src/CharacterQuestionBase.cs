/*
 * Base component for a Chinese character quiz screen. Assigning a Character fills whichever of the
 * character, pinyin, phrase and four sentence-section labels are wired up. In sentence mode it
 * then blanks one randomly chosen section for the player to supply. ShowRight later writes the
 * stored answers back into the labels. Three playback methods load a voice clip for the character,
 * its sentence or its phrase from an asset bundle and play it on a shared AudioSource. Show,
 * Remove and ShowWrong do nothing here and are left for subclasses to override. The Character
 * setter must have run with a real character before ShowRight or any playback, since those read
 * the stored character.
 */
using SimpleSQL;
using System;
using UnityEngine;

/*
 * 说明:常用汉字游戏界面基类
 */


public class CharacterQuestionBase : GlobalBase {

    // 对应的汉字数据
    private Character character;

    /// <summary>
    /// 汉字标签
    /// </summary>
    public UILabel ziLabel;

    /// <summary>
    /// 拼音标签
    /// </summary>
    public UILabel spellLabel;

    /// <summary>
    /// 词组标签
    /// </summary>
    public UILabel phraseLabel;


    /// <summary>
    /// 句段标签，用于组句游戏
    /// </summary>
    public UILabel sentenceSect1Label;

    /// <summary>
    /// 句段标签，用于组句游戏
    /// </summary>
    public UILabel sentenceSect2Label;

    /// <summary>
    /// 句段标签，用于组句游戏
    /// </summary>
    public UILabel sentenceSect3Label;

    /// <summary>
    /// 句段标签，用于组句游戏
    /// </summary>
    public UILabel sentenceSect4Label;

    /// <summary>
    /// 步骤标签
    /// </summary>
    public UILabel stepLabel;

    /// <summary>
    /// 是否是组句游戏类型
    /// </summary>
    public bool isSenetence;

    /// <summary>
    /// 用于组句游戏中的选项
    /// 0:未出现
    /// 1:第一句段标签
    /// 2:第二句段标签
    /// 3:第三句段标签
    /// 4:第四句段标签
    /// </summary>
    public int sectNum;

    /// <summary>
    /// 音源
    /// </summary>
    public AudioSource audioSource;

    /// <summary>
    /// 步骤
    /// </summary>
    /// <param name="nowStep"></param>
    /// <param name="total"></param>
    public void SetStep(int nowStep, int total)
    {
        // A missing step label is skipped. Otherwise step 0 clears the text and any other step
        // shows "now/total", so SetStep(3, 10) displays "3/10".
        if (stepLabel != null)
        {
            if (nowStep == 0)
            {
                stepLabel.text = string.Empty;
            }
            else
            {
                stepLabel.text = nowStep.ToString() + "/" + total.ToString();
            }
        }
    }

    /// <summary>
    /// 汉字数据
    /// </summary>
    public virtual Character Character
    {
        get { return character; }
        set
        {
            // A null value only clears the labels. The stored character and IsInit are left as
            // they were, so ShowRight and the playback methods keep using the earlier character.
            if (value == null)
            {
                if (ziLabel != null)
                    ziLabel.text = string.Empty;
                if (spellLabel != null)
                    spellLabel.text = string.Empty;
                if (phraseLabel != null)
                    phraseLabel.text = string.Empty;
                if (sentenceSect1Label != null)
                    sentenceSect1Label.text = string.Empty;
                if (sentenceSect2Label != null)
                    sentenceSect2Label.text = string.Empty;
                if (sentenceSect3Label != null)
                    sentenceSect3Label.text = string.Empty;
                if (sentenceSect4Label != null)
                    sentenceSect4Label.text = string.Empty;
            }
            else
            {
                // Each label is written only if it is assigned, so a subclass may wire up any
                // subset of them.
                character = value;

                if (ziLabel != null)
                {
                    ziLabel.text = value.Source;
                }

                if (spellLabel != null)
                {
                    spellLabel.text = value.Spell;
                }

                if (phraseLabel != null)
                {
                    // Every occurrence of the character in its phrase becomes an underscore, so
                    // the phrase "大人" for the character "大" shows as "_人". Phrase must not be null
                    // whenever this label exists.
                    phraseLabel.text = value.Phrase.Text.Replace(value.Source, "_");
                }

                // In sentence mode each assigned section label is filled first and given the first
                // background sprite name. This clears the blank left by the previous question
                // before a new one is chosen.
                if (isSenetence)
                {
                    // 组句配置
                    if (sentenceSect1Label != null)
                    {
                        sentenceSect1Label.text = value.Sentence.Section1;
                        sentenceSect1Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景2";
                    }

                    if (sentenceSect2Label != null)
                    {
                        sentenceSect2Label.text = value.Sentence.Section2;
                        sentenceSect2Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景2";
                    }

                    if (sentenceSect3Label != null)
                    {
                        sentenceSect3Label.text = value.Sentence.Section3;
                        sentenceSect3Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景2";
                    }

                    if (sentenceSect4Label != null)
                    {
                        sentenceSect4Label.text = value.Sentence.Section4;
                        sentenceSect4Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景2";
                    }



                    // The integer overload of Random.Range excludes its upper bound, so sectNum is
                    // 1, 2, 3 or 4 and never 0. The matching label is cleared and switched to the
                    // other sprite name. That label is used directly, so all four section labels
                    // must be assigned when isSenetence is set.
                    sectNum = UnityEngine.Random.Range(1, 5); //1, 2, 3, 4;
                    if (sectNum == 1)
                    {
                        sentenceSect1Label.text = string.Empty;
                        sentenceSect1Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景";
                    }
                    else if (sectNum == 2)
                    {
                        sentenceSect2Label.text = string.Empty;
                        sentenceSect2Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景";
                    }
                    else if (sectNum == 3)
                    {
                        sentenceSect3Label.text = string.Empty;
                        sentenceSect3Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景";
                    }
                    else if (sectNum == 4)
                    {
                        sentenceSect4Label.text = string.Empty;
                        sentenceSect4Label.GetComponentInParent<UISprite>().spriteName = "常用字游戏-组句-句段背景";
                    }
                }
                // IsInit, inherited from GlobalBase, is set only after a non-null character has
                // been applied.
                IsInit = true;
            }
        }

    }

    /// <summary>
    /// 显示
    /// </summary>
    public virtual void Show()
    {

    }

    /// <summary>
    /// 移除
    /// </summary>
    public virtual void Remove()
    {

    }

    /// <summary>
    /// 显示正确结果
    /// </summary>
    public virtual void ShowRight()
    {
        // Sentence mode restores all four sections from the stored character; otherwise the spell
        // and phrase labels get their full answers. Both paths need a character stored by the
        // setter.
        if (isSenetence)
        {
            if (sentenceSect1Label != null)
            {
                sentenceSect1Label.text = character.Sentence.Section1;
            }
            if (sentenceSect2Label != null)
            {
                sentenceSect2Label.text = character.Sentence.Section2;
            }
            if (sentenceSect3Label != null)
            {
                sentenceSect3Label.text = character.Sentence.Section3;
            }
            if (sentenceSect4Label != null)
            {
                sentenceSect4Label.text = character.Sentence.Section4;
            }
        }
        else
        {
            if (spellLabel != null)
            {
                // The spell label receives the character's Source text here, not its Spell.
                spellLabel.text = character.Source;
            }
            if (phraseLabel != null)
            {
                phraseLabel.text = character.Phrase.Text;
            }
        }
    }

    /// <summary>
    /// 显示错误结果
    /// </summary>
    public virtual void ShowWrong()
    {

    }

    /// <summary>
    /// 朗读汉字读音
    /// </summary>
    public virtual void PlayCharacterSound()
    {
        // The AudioSource is resolved on first use: an existing one on this object is reused,
        // otherwise one is added. The result stays in the field, so the other two playback methods
        // share it.
        if (audioSource == null)
        {
            if (GetComponent<AudioSource>() != null)
            {
                audioSource = GetComponent<AudioSource>();
            }
            else
            {
                audioSource = gameObject.AddComponent<AudioSource>();
            }
        }

        // Stopping first means a new request always cuts off whatever was playing, even when no
        // clip is found afterwards and nothing new starts.
        audioSource.Stop();

        AudioClip audioClip = null;
        AssetBundle assetBundle = null;

        // Any exception from the bundle lookup is swallowed and leaves assetBundle null, so a
        // failed or missing voice simply results in silence.
        try
        {
            assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(this.character));
        }
        catch (System.Exception)
        {
        }

        if (assetBundle != null)
        {
            // The bundle's main asset is read as a GameObject carrying a CharacterExtend
            // component, whose voice field holds the clip.
            GameObject go = assetBundle.mainAsset as GameObject;
            audioClip = go.GetComponent<CharacterExtend>().voice;
        }

        // A clip is assigned and played only when one was found.
        if (audioClip != null)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Follows the same steps as PlayCharacterSound, but the bundle is keyed by the character's
    /// sentence and the clip comes from a SentenceParam component.
    /// </summary>
    public virtual void PlayCharacterSentenceSound()
    {
        if (audioSource == null)
        {
            if (GetComponent<AudioSource>() != null)
            {
                audioSource = GetComponent<AudioSource>();
            }
            else
            {
                audioSource = gameObject.AddComponent<AudioSource>();
            }
        }

        audioSource.Stop();

        AudioClip audioClip = null;
        AssetBundle assetBundle = null;

        try
        {
            // The character and its Sentence are read inside the try, so a null character or
            // sentence throws there and also ends in silence.
            assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getSentenceVoiceUrl(this.character.Sentence));
        }
        catch (System.Exception)
        {
        }

        if (assetBundle != null)
        {
            GameObject go = assetBundle.mainAsset as GameObject;
            audioClip = go.GetComponent<SentenceParam>().voice;
        }

        if (audioClip != null)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
    }

    // 朗读词组
    public virtual void PlayCharacterDefaultPhraseSound()
    {
        if (audioSource == null)
        {
            if (GetComponent<AudioSource>() != null)
            {
                audioSource = GetComponent<AudioSource>();
            }
            else
            {
                audioSource = gameObject.AddComponent<AudioSource>();
            }
        }

        audioSource.Stop();

        // 读词组
        AudioClip audioClip = null;
        AssetBundle assetBundle = null;

        try
        {
            // Keyed by the character's phrase, with the clip read from a PhraseParam component. As
            // in the other two methods, a failure here leaves the source stopped and silent.
            assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getPhraseVoiceUrl(this.character.Phrase));
        }
        catch (System.Exception)
        {
        }

        if (assetBundle != null)
        {
            GameObject go = assetBundle.mainAsset as GameObject;
            audioClip = go.GetComponent<PhraseParam>().voice;
        }

        if (audioClip != null)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
    }
}
