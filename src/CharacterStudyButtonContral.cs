/*
 * Button for one character on a multi-character selection screen. Setting Data shows the
 * character, and LoadCharacter starts the download coroutine that matches studyType. When the
 * download reports back through LoadFinsh, the button passes itself to eventReciver under the
 * method name held in loadFinishEvent. Setting CharacterState drives the background animation and
 * any child toggle; only the studying state plays the animation forward and switches the toggle
 * on.
 */
using UnityEngine;
using SimpleSQL;

/*
 * 说明:常用汉字游戏界面中题目按钮
 */

public class CharacterStudyButtonContral : GlobalBase {

    /// <summary>
    /// 汉字数据
    /// </summary>
    private Character data;

    /// <summary>
    /// 背景精灵
    /// </summary>
    public UISprite background;

    /// <summary>
    /// 下载基类
    /// </summary>
    public DownLoadBase downloadBase;

    /// <summary>
    /// 消息接收者
    /// </summary>
    public GameObject eventReciver;

    /// <summary>
    /// 读取下载汉字结束后调用的方法
    /// </summary>
    public string loadFinishEvent;

    /// <summary>
    /// 汉字学习状态
    /// </summary>
    public enum State
    {
        /// <summary>
        /// 未学
        /// </summary>
        unStudy,

        /// <summary>
        /// 进行中
        /// </summary>
        studying,

        /// <summary>
        /// 已学会
        /// </summary>
        learned
    }

    /// <summary>
    /// 背景动画
    /// </summary>
    public AnimBase anim;

    /// <summary>
    /// Holds unStudy, the first enum member, until CharacterState is set, and no animation runs
    /// before that.
    /// </summary>
    private State characterState;

    /// <summary>
    /// 标签
    /// </summary>
    public UILabel label;

    /// <summary>
    /// 关卡类型
    /// </summary>
    public enum StudyType
    { 
        Card,
        Sound,
        Assicuate,
        Structure,
        Situation,
    }

    /// <summary>
    /// 关卡类型
    /// </summary>
    public StudyType studyType;

    /// <summary>
    /// 汉字数据
    /// </summary>
    public Character Data
    {
        get { return data; }
        set
        {
            data = value;
            // Both label and value must be non-null, since Source is read at once.
            label.text = data.Source;
        }
    }

    private string unStudy = "识字-多字选择-汉字-未学-背景";
    private string studying = "识字-多字选择-汉字-在学-背景";
    private string learned = "识字-多字选择-汉字-已学-背景";

    /// <summary>
    /// 加载汉字
    /// </summary>
    public void LoadCharacter()
    {
        // Each study type starts its own coroutine on downloadBase, passing this object and the
        // name "LoadFinsh" of the private handler below. A studyType outside the five members
        // starts nothing.
        switch (studyType)
        {
            case StudyType.Card:
                StartCoroutine(downloadBase.LoadCharacterInCardCoroutine(data, this.gameObject, "LoadFinsh"));
                break;
            case StudyType.Sound:
                StartCoroutine(downloadBase.LoadCharacterVoiceCoroutine(data, this.gameObject, "LoadFinsh"));
                break;
            case StudyType.Assicuate:
                StartCoroutine(downloadBase.LoadCharacterInAssociateCoroutine(data, this.gameObject, "LoadFinsh"));
                break;
            case StudyType.Structure:
                StartCoroutine(downloadBase.LoadCharacterInStructureCoroutine(data, this.gameObject, "LoadFinsh"));
                break;
            case StudyType.Situation:
                StartCoroutine(downloadBase.LoadCharacterInSituationCoroutine(data, this.gameObject, "LoadFinsh"));
                break;
        }

    }

    /// <summary>
    /// 汉字状态
    /// </summary>
    public State CharacterState
    {
        get
        {
            return characterState;
        }

        set
        {
            characterState = value;

            // unStudy and learned look the same: the animation plays back and the toggle is
            // cleared. The toggle is optional, and only the first UIToggle found on this object or
            // its children is changed.
            switch (characterState)
            {
                case State.unStudy:
                    anim.PlayBackAnim();
                    if (GetComponentInChildren<UIToggle>() != null)
                    {
                        GetComponentInChildren<UIToggle>().value = false;
                    }
                    break;
                case State.studying:
                    anim.PlayAnim();
                    if (GetComponentInChildren<UIToggle>() != null)
                    {
                        GetComponentInChildren<UIToggle>().value = true;
                    }
                    break;
                case State.learned:
                    anim.PlayBackAnim();
                    if (GetComponentInChildren<UIToggle>() != null)
                    {
                        GetComponentInChildren<UIToggle>().value = false;
                    }
                    break;

            }
        }
    }

    private UISprite getBackground()
    {
        if (background == null)
        {
            // The first UISprite on this object or its children is cached into background on first
            // use and reused after that.
            background = GetComponentInChildren<UISprite>();
        }
        return background;
    }

    // 加载完成调用的回调方法
    private void LoadFinsh()
    {
        // The receiver method gets this button as its argument. DontRequireReceiver means no error
        // is raised when eventReciver has no method of that name.
        if (eventReciver != null && loadFinishEvent != string.Empty)
        {
            eventReciver.SendMessage(loadFinishEvent, this, SendMessageOptions.DontRequireReceiver);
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
