/*
 * A single lesson entry in the junior lesson grid. Setting Data passes the lesson to
 * StudyButtonContral and JuniorDayStarControl, shows the lesson number, and picks a background by
 * comparing Sort with the book's TodayLearned. A Sort above it counts as unstudied, below it as
 * learned, and equal to it as current, which also broadcasts PlayAnim. StartStudy blocks lessons
 * not yet reached and, for non-VIP users, every lesson after the second.
 */
using UnityEngine;

public class LessonButtonContral : GlobalBase {

	public UILabel num;
	public UILabel hanNum;
	public UISprite background;

	public DataRequestBase dataRequestBase;

	public DownLoadBase downLoadBase;

	public ShowObject showUnStudyObj;

	public ShowObject showVIPOnly;

	private BookLesson data;
	
	public JuniorDayStarControl starControl;


	public GameObject lockObj;

	public BookLesson Data {
		get {
			return data;
		}
		set {
			data = value;

            GetComponent<StudyButtonContral>().lesson = data;
			starControl.Lesson=data;

            num.text = data.Sort.ToString();
            hanNum.text = Util.CmycurD(double.Parse(data.Sort.ToString()), "课");

			
			
			// Unstudied lessons never show the lock. For learned or current lessons, a non-VIP
			// user sees the lock from lesson 3 on. For example, with TodayLearned 5, lesson 3 gets
			// the learned background and the lock.
			if (data.Sort>int.Parse(getStudentInfoManager().GetJuniorTaskByBookId(data.Bid).TodayLearned)) {
				
				background.spriteName="常用字课堂列表-未学背景";				
                lockObj.SetActive(false);
            }else if (data.Sort<int.Parse(getStudentInfoManager().GetJuniorTaskByBookId(data.Bid).TodayLearned)) {
                
                background.spriteName="常用字课堂列表-已经背景";	

				
				if (getStudentInfoManager().IsVIPWithOutLog==false) {
					
					if (data.Sort<=2) {
						lockObj.SetActive(false);
					}else{
						lockObj.SetActive(true);
						
					}
					

				}else {
		
					lockObj.SetActive(false);
				}
				
            }else if (data.Sort==int.Parse(getStudentInfoManager().GetJuniorTaskByBookId(data.Bid).TodayLearned)) {

                background.spriteName="常用字课堂列表-正在背景";

                BroadcastMessage("PlayAnim", SendMessageOptions.DontRequireReceiver);
			
				
				if (getStudentInfoManager().IsVIPWithOutLog==false) {
					
					if (data.Sort<=2) {
						lockObj.SetActive(false);
					}else{
						lockObj.SetActive(true);
						
					}
					
					
				}else {
					
					lockObj.SetActive(false);
				}
				
            }else {
				background.spriteName="常用字课堂列表-未学背景";				
                lockObj.SetActive(false);
            }

			// The VIP-only prompt is parented to the enclosing lesson list window.
			showVIPOnly.parentObj =GetComponentInParent<JuniorDayListWindowContral >().gameObject;

        }
    }

    public void StartStudy() {
		
		if (data.Sort > int.Parse(getStudentInfoManager().GetJuniorTaskByBookId(data.Bid).TodayLearned)) {
			// The unreached check comes first, so an unreached lesson shows that prompt and not
			// the VIP one.
			showUnStudyObj.ShowNoRet();
			return;
		}

		if (data.Sort>2&&getStudentInfoManager().IsVIP==false) {
			showVIPOnly.ShowNoRet();
			return;
		}
		


		
        GetComponent<StudyButtonContral>().StartStudyByLesson();
		
    }

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
