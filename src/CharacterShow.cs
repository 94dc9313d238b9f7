/*
 * Controls one character object on the quiz screen. Setting Data shows the character and preloads
 * its voice clip from an asset bundle into the object's audio source. Show plays the pop-up
 * animation. PlaySound plays the voice with the play animation and reverses that animation once
 * the sound has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleSQL;

/*
 * 说明:常用汉字游戏界面中汉字物体控制
 */

public class CharacterShow : GlobalBase {
    /// <summary>
    /// 对应的汉字数据
    /// </summary>
    private Character data;

    /// <summary>
    /// 标签
    /// </summary>
    public UILabel label;

    /// <summary>
    /// 弹出动画
    /// </summary>
    public AnimBase showAnim;

    /// <summary>
    /// 播放动画
    /// </summary>
    public AnimBase playAnim;

    public Character Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
            label.text = data.Source;

            // When no bundle is found the clip is set to null, so a clip from an earlier character
            // is never kept.
            AssetBundle assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(data));

            if (assetBundle != null)
            {
                GameObject obj = assetBundle.mainAsset as GameObject;
                this.audio.clip = obj.GetComponent<CharacterExtend>().voice;
            }
            else
            {
                this.audio.clip = null;
            }

            IsInit = true;
        }
    }

    /// <summary>
    /// 弹出
    /// </summary>
    public void Show()
    {
        if (showAnim != null)
        {
            showAnim.PlayAnim();
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySound()
    {
        if (playAnim != null)
        {
            playAnim.PlayAnim();
        }
        this.audio.Play();

        StartCoroutine("ResetPlay");
    }

    /// <summary>
    /// Polls once per frame until the audio source stops, then plays the animation backwards. It is
    /// started by name, so the same name can stop it.
    /// </summary>
    IEnumerator ResetPlay()
    {
        while (this.audio.isPlaying)
        {
            yield return null;
        }
        if (playAnim != null)
        {
            playAnim.PlayBackAnim();
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
