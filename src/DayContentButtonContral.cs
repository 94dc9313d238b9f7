/*
 * Forwards the learning actions of a day-content button to the StudyButtonContral on the same
 * GameObject. Each action passes a day id taken from whichever of Day or DayContent was set.
 * Assigning Day can also hide the button in intellect-game lists.
 */
using UnityEngine;

public class DayContentButtonContral : GlobalBase {
    private Day day;
    private DayContent dayContent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public Day Day
    {
        get { return day; }
        set 
        { 
            day = value;
            // In IntellectGame mode a day with Id above 40, such as "41", deactivates the whole
            // GameObject. Other study types leave it visible.
            if (this.GetComponent<StudyButtonContral>().studyType == StudyButtonContral.StudyType.IntellectGame)
            {
                if (int.Parse(day.Id) > 40)
                {
                    this.gameObject.SetActive(false);
                }
            }
        }
    }


    public DayContent DayContent
    {
        get { return dayContent; }
        set { dayContent = value; }
    }

    /// <summary>
    /// The day id is taken from Day first and then overwritten by DayContent.DayId when that is
    /// also set. With neither set, an empty string is passed on. The other three study methods
    /// resolve the id the same way.
    /// </summary>
    public void StudyCharacter()
    {

        string dayid = string.Empty;

        if (this.day != null)
        {
            dayid = this.day.Id;
        }

        if (this.dayContent != null)
        {
            dayid = this.dayContent.DayId;
        }
            
        this.GetComponent<StudyButtonContral>().StartStudyCharacterByDayId(dayid);
        //进入学习
       
    }

    public void StudyFollowCharacter()
    {

        string dayid = string.Empty;

        if (this.day != null)
        {
            dayid = this.day.Id;
        }

        if (this.dayContent != null)
        {
            dayid = this.dayContent.DayId;
        }

        this.GetComponent<StudyButtonContral>().StartStudyFollowCharacterByDayId(dayid);
        //进入学习

    }

    public void StudyGame()
    {

        string dayid = string.Empty;

        if (this.day != null)
        {
            dayid = this.day.Id;
        }

        if (this.dayContent != null)
        {
            dayid = this.dayContent.DayId;
        }

        this.GetComponent<StudyButtonContral>().StartStudyGameByDayId(dayid);
        //进入学习

    }


    public void StudyMiniGame()
    {

        string dayid = string.Empty;

        if (this.day != null)
        {
            dayid = this.day.Id;
        }

        if (this.dayContent != null)
        {
            dayid = this.dayContent.DayId;
        }

        // Unlike the other actions, the mini game also needs the student's Sid from
        // getStudentInfoManager.
        this.GetComponent<StudyButtonContral>().StudyGame(
            this.getStudentInfoManager().Student.Sid, 
            dayid
            );
        //进入学习

    }

}
