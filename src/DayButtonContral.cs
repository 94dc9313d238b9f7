/*
 * Drives one day button in a course list. Assigning Day styles the button by comparing the day
 * with the student's current task day. StartDayStudy turns a tap into a notice, a content window,
 * a VIP prompt or the start of study. Both parse day numbers with int.Parse and compare them
 * against StudyTask.DayId from getStudentInfoManager. The VIP flag decides whether days with Id
 * above 2 are open. The content and VIP paths rely on DayContentWindowContral in the shown window
 * and on the StudyButtonContral on this GameObject.
 */
using UnityEngine;

public class DayButtonContral : GlobalBase {
    private Day day;

    public UILabel num;
    public UILabel hanNum;
    public UISprite background;

    public DataRequestBase dataRequestBase;
    public DownLoadBase downLoadBase;
    public DayStarContral dayStar;

    public ShowObject showUnStudyObj;
    public ShowObject showAllStudyFinishObj;
    public ShowObject showContentObj;

    public GameObject lockObj;


    public Day Day { 
        get { return day; } 
        // The background is chosen by comparing Sort with the task day, while the lock uses Id.
        // For example, Sort "7" against DayId "5" gives the not-yet background and no lock. Sort
        // "3" with Id "3" for a non-VIP student shows the lock. A non-numeric Sort, Id or DayId
        // makes int.Parse throw.
        set {
            day = value;
            dayStar.Day = value;
            num.text = day.Sort;
            hanNum.text = Util.CmycurD(double.Parse(day.Sort),"天");

            if (int.Parse(day.Sort) > int.Parse(getStudentInfoManager().StudyTask.DayId))
            {
                background.spriteName = "常用字课堂列表-未学背景";
                lockObj.SetActive(false);
            }
            else if (int.Parse(day.Sort) < int.Parse(getStudentInfoManager().StudyTask.DayId))
            {
                background.spriteName = "常用字课堂列表-已经背景";
                if (getStudentInfoManager().IsVIPWithOutLog == false)
                {
                    if (int.Parse(day.Id) <= 2)
                    {
                        lockObj.SetActive(false);
                    }
                    else
                    {
                        lockObj.SetActive(true);
                    }
                }
                else
                {
                    lockObj.SetActive(false);
                }
            }
            else if (int.Parse(day.Sort) == int.Parse(getStudentInfoManager().StudyTask.DayId))
            {
                background.spriteName = "常用字课堂列表-正在背景";
                // Only the current day tells its children to PlayAnim, and no child is required to
                // receive it.
                BroadcastMessage("PlayAnim", SendMessageOptions.DontRequireReceiver);

                // Non-VIP students keep days with Id 2 or less unlocked, and later days show the
                // lock.
                if (getStudentInfoManager().IsVIPWithOutLog == false)
                {
                    if (int.Parse(day.Id) <= 2)
                    {
                        lockObj.SetActive(false);
                    }
                    else
                    {
                        lockObj.SetActive(true);
                    }
                }
                else
                {
                    lockObj.SetActive(false);
                }
            }
            else
            {
                background.spriteName = "常用字课堂列表-未学背景";
                lockObj.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Checks run in order and each match returns, using Id rather than Sort. A future day shows
    /// the unstudied notice. The current day with a null or empty TodayTask shows the all-finished
    /// notice.
    /// </summary>
    public void StartDayStudy()
    {
        if (int.Parse(this.day.Id) > int.Parse(getStudentInfoManager().StudyTask.DayId))
        {
            showUnStudyObj.ShowNoRet();
            return;
        }

        if (int.Parse(this.day.Id) == int.Parse(getStudentInfoManager().StudyTask.DayId))
        {
            if (getStudentInfoManager().StudyTask.TodayTask == null || getStudentInfoManager().StudyTask.TodayTask == string.Empty)
            {
                showAllStudyFinishObj.ShowNoRet();
                return;
            }
        }

        // A past day, or the current day when StudyState is "1", opens the content window for VIP
        // students and for non-VIP days with Id 2 or less. Non-VIP days above 2 show the VIP
        // window instead; for example, non-VIP, Id 4 and task day 6 gives the VIP prompt. Anything
        // else falls through to StartStudyByDayId, such as a VIP student on the current day with
        // StudyState "0" and a task pending.
        if (getStudentInfoManager().IsVIPWithOutLog == true)
        {
            if (int.Parse(this.day.Id) < int.Parse(getStudentInfoManager().StudyTask.DayId) || (int.Parse(this.day.Id) == int.Parse(getStudentInfoManager().StudyTask.DayId) && getStudentInfoManager().StudyTask.StudyState == "1"))
            {
                //打开窗口
                var go = showContentObj.Show();
                go.GetComponent<DayContentWindowContral>().Day = day;
                return;
            }
        }
        else
        {
            if (int.Parse(this.day.Id) <= 2)
            {
                if (int.Parse(this.day.Id) < int.Parse(getStudentInfoManager().StudyTask.DayId) || (int.Parse(this.day.Id) == int.Parse(getStudentInfoManager().StudyTask.DayId) && getStudentInfoManager().StudyTask.StudyState == "1"))
                {
                    //打开窗口
                    var go = showContentObj.Show();
                    go.GetComponent<DayContentWindowContral>().Day = day;
                    return;
                }
            }
            
            if (int.Parse(this.day.Id) > 2)
            {
                if (int.Parse(this.day.Id) < int.Parse(getStudentInfoManager().StudyTask.DayId) || (int.Parse(this.day.Id) == int.Parse(getStudentInfoManager().StudyTask.DayId) && getStudentInfoManager().StudyTask.StudyState == "1"))
                {
                    //打开vip窗口
                    this.GetComponent<StudyButtonContral>().showVipOnly.ShowNoRet();
                    return;
                }
            }
        }

        

       
        //进入学习
        this.GetComponent<StudyButtonContral>().StartStudyByDayId(day.Id);

    }
   
    

    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
