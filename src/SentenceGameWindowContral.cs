/*
 * Runs a sentence-based character quiz: assigning Data shuffles the characters into questionList,
 * starts loading their sentence audio and plays the tip clips in order. The first question is
 * shown only after the download reports back through LoadFinish and every tip has finished, at
 * which point WaitForTips sets IsInit. Each question gives the answer panel its correct character
 * plus randomly drawn distractors, with CheckAnswer as the callback. A right pick records
 * statistics and plays an animation that calls AnimFinish, which replays the sentence before Next
 * advances or, after the last question, opens the score window.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SentenceGameWindowContral : InitDataBase
{
    public int total;
    public int nowIndex;
    public int answerCount = 6;
    public List<Character> questionList;
    public CharacterQuestionBase nowQuestion;
    public CharacterAnswersBase answersBase;
    public DownLoadBase downloadBase;
    public GameAnimContralBase animContralBase;
    public string bid = "1";
    public RemoteDataManager remoteDataManager;

    /// <summary>
    /// 提示音频
    /// </summary>
    public List<AudioClip> tipsList;

    /// <summary>
    /// Counts the tip clips whose wait has elapsed; WaitForTips compares it with tipsList.Count so
    /// the first question cannot appear while tips are still pending.
    /// </summary>
    private int nowTipPlay = 0;

    public override List<Character> Data
    {
        get { return base.Data; }
        set
        {
            base.Data = value;

            total = Data.Count;

            questionList = Util.randomList<Character>(Data);
            
            // Stays empty until WaitForTips sets NowIndex to 0 and the first question is shown.
            nowQuestion.Character = null;

            if (animContralBase != null)
            {
                animContralBase.target = gameObject;
                // Animations report completion by calling this method name on this object, which
                // is how the quiz moves on after a right answer.
                animContralBase.method = "AnimFinish";
            }

            StartCoroutine(downloadBase.LoadCharactersAndSentenceVoiceCoroutine(value, gameObject, "LoadFinish"));


            StartCoroutine("PlayTips");
        }
    }

    IEnumerator PlayTips()
    {
        foreach (AudioClip ac in tipsList)
        {
            audio.clip = ac;
            audio.Play();
            // Waits for the clip length plus a 0.4 second gap, so a 2.0 s clip holds the loop for
            // 2.4 s before the next clip starts.
            yield return new WaitForSeconds(ac.length + 0.4f);
            nowTipPlay++;
        }
    }

    void LoadFinish()
    {
        StartCoroutine("WaitForTips");
    }

    IEnumerator WaitForTips()
    {
        // Both checks are needed: the counter alone lags the last clip by its wait, and isPlaying
        // alone is false in the gaps between clips.
        while (audio.isPlaying || nowTipPlay < tipsList.Count)
        {
            yield return null;
        }

        IsInit = true;
        NowIndex = 0;
    }

    /// <summary>
    /// Setting the index always redraws the question and rebuilds the answers, so assigning the
    /// same value shows it again.
    /// </summary>
    public int NowIndex
    {
        get { return nowIndex; }
        set
        {
            nowIndex = value;
            ShowQuestion(nowIndex);
        }
    }

    public void Next()
    {
        // With total 5, nowIndex 4 gives 5 >= 5, so the step finishes and the score window is
        // requested instead of moving past the last question.
        if (nowIndex + 1 >= total)
        {
            processContralBase.showScoreWindow = true;
            processContralBase.StepFinish();
        }
        else
        {
            NowIndex++;
        }
    }

    public void Pre()
    {
        if (nowIndex - 1 < 0) { return; }

        NowIndex--;
    }

    void ShowQuestion(int i)
    {
        nowQuestion.isSenetence = true;
        nowQuestion.Character = questionList[i];
        nowQuestion.Show();
        nowQuestion.SetStep(i + 1, questionList.Count);
        InitAnswers();
    }

    public void QuestionStart()
    {
        nowQuestion.PlayCharacterSentenceSound();
        getStudentStatisticsManager().StartCharacterTime();
    }

    List<Character> getAnswerList()
    {
        List<Character> results = new List<Character>();

        // Draws from a fresh shuffle of all Data, skipping the current character by Id and
        // stopping at answerCount - 1 items; with answerCount 6 that is five distractors, or fewer
        // if Data holds fewer other characters.
        foreach (Character item in Util.randomList<Character>(Data))
        {
            if (results.Count == answerCount - 1)
            {
                break;
            }
            else if (item.Id != nowQuestion.Character.Id)
            {
                results.Add(item);
            }
        }

        // The correct character is not in this list; it reaches answersBase separately as
        // rightCharacter.
        results = Util.randomList<Character>(results);

        return results;
    }

    void InitAnswers()
    {
        answersBase.isSenetence = true;
        answersBase.sectNum = nowQuestion.sectNum;
        answersBase.rightCharacter = nowQuestion.Character;
        answersBase.Characters = getAnswerList();
        answersBase.target = gameObject;
        answersBase.method = "CheckAnswer";
        answersBase.Show();
       
    }

    void CheckAnswer(GameObject go)
    {
        CharacterAnswerBase a = go.GetComponent<CharacterAnswerBase>();
        if (a != null)
        {
            // Matching is by Id, so any Character with the same Id as the question counts as
            // right.
            if (nowQuestion.Character.Id == a.Character.Id)
            {
                Right(go);
            }
            else
            {
                Wrong(go);
            }
        }
    }


    private bool isFinish = false;

    void Right(GameObject go)
    {
        SZUtil.PlayRight();
        answersBase.DisableAll();
        nowQuestion.ShowRight();
        go.SendMessage("ShowRight", SendMessageOptions.DontRequireReceiver);

        getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerTime, nowQuestion.Character, getStudentStatisticsManager().EndCharacterTime());
        getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount, nowQuestion.Character, 0);
        getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, nowQuestion.Character, 0);

        answersBase.Remove();
        // Before the last question a random animation plays; on the last one either the joint
        // animation or the interactive part runs, chosen by hasInteractive.
        if (animContralBase != null)
        {
            if (nowIndex < total - 1)
            {
                animContralBase.PlayAnimRandom();
            }
            else if (nowIndex == total - 1 && !animContralBase.hasInteractive)
            {
                animContralBase.PlayTogether();
            }
            else if (nowIndex == total - 1 && animContralBase.hasInteractive)
            {
                animContralBase.ShowInteractive();
            }    
        }
        else
        {
            // Without an animation controller the callback is invoked directly, so the quiz still
            // advances.
            AnimFinish();
        }
    }

    /// <summary>
    /// gameanim回调
    /// </summary>
    void AnimFinish()
    {
        // Guards against repeated callbacks so the sentence plays and Next runs once per right
        // answer; WaitForRead clears the flag after Next.
        if (isFinish) { return; }

        isFinish = true;

        nowQuestion.PlayCharacterSentenceSound();
        StartCoroutine("WaitForRead");
    }

    IEnumerator WaitForRead()
    {
        while (nowQuestion.audioSource.isPlaying)
        {
            yield return null;
        }
        Next();

        isFinish = false;
    }



    void Wrong(GameObject go)
    {
        // A wrong pick only counts an attempt and marks the button; the answers stay enabled, so
        // another choice can be made.
        SZUtil.PlayWrong();
        go.SendMessage("ShowWrong", SendMessageOptions.DontRequireReceiver);

        getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, nowQuestion.Character, 0);
    }

	// Use this for initialization
	void Start ()
    {
        // Before Data arrives, the step display is zeroed and any answers are removed.
        nowQuestion.SetStep(0, 0);
        answersBase.Remove();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
