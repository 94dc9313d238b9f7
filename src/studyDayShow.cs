public class studyDayShow : GlobalBase {
    public UILabel showLabel;

    private string dayId;

    /// <summary>
    /// The setter also updates the label. Each enable reads the current day again.
    /// </summary>
    public string DayId {
        get { return dayId; }
        set { 
            dayId = value;
            showLabel.text = dayId;
        }
    }

    void OnEnable() {
        GetData();
    }

    void GetData() {
        DayId = getStudentInfoManager().StudyTask.DayId;
    }


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
