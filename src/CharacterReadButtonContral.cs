using UnityEngine;
using SimpleSQL;

/*
 * 说明:常用汉字准备阶段汉字点击按钮控制朗读
 */

public class CharacterReadButtonContral : GlobalBase {

    /// <summary>
    /// 长大显示动画
    /// </summary>
    public AnimBase growUpAnim;

    /// <summary>
    /// 勾选框
    /// </summary>
    public GameObject checkObj;

    /// <summary>
    /// 颜色动画
    /// </summary>
    public AnimBase colorAnim;

    /// <summary>
    /// 汉字标签
    /// </summary>
    public UILabel ziLabel;

    /// <summary>
    /// 拼音标签
    /// </summary>
    public UILabel spellLabel;

    public CharacterReadStudyWindowContral window;

    /// <summary>
    /// 对应的汉字数据
    /// </summary>
    private Character data;

    public Character Data
    {
        get
        {
            return data;
        }
        set
        {
            // This needs a non-null value, ziLabel, checkObj, growUpAnim and an AudioSource.
            // Unlike the question base, a lookup exception propagates to the caller.
            data = value;
            ziLabel.text = data.Source;
            AssetBundle assetBundle = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(data));

            if (assetBundle != null)
            {
                GameObject obj = assetBundle.mainAsset as GameObject;
                this.audio.clip = obj.GetComponent<CharacterExtend>().voice;
            }
            else
            {
                // The clip is cleared so a previous character's voice is not replayed for this
                // one.
                this.audio.clip = null;
            }
            checkObj.SetActive(false);
            growUpAnim.PlayAnim();
            IsInit = true;
        }
    }

    /// <summary>
    /// 朗读此汉字
    /// </summary>
    public void Play()
    {
        // Playback is routed through the window, which chooses what to call on this button.
        window.PlayChild(this);
    }

    /// <summary>
    /// 勾选框
    /// </summary>
    public void SetCheck()
    {
        checkObj.SetActive(true);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySound()
    {
        checkObj.SetActive(true);
        // Unmute here because PlayNoSound may have left the source muted.
        this.audio.mute = false;
        this.audio.Play();
    }

    public void PlayNoSound()
    {
        // The clip still plays, just silently, and the check mark is not shown.
        this.audio.mute = true;
        this.audio.Play();
    }

    /// <summary>
    /// 停止勾选框
    /// </summary>
    public void Stop()
    {
        checkObj.SetActive(false);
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
