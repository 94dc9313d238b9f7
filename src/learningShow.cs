using System.Collections.Generic;
using UnityEngine;

public class learningShow : GlobalBase {
    public UILabel showLabel;
    public RemoteDataManager remoteDataManager;

    private List<DictCharacter> learnedList;

    public List<DictCharacter> LearnedList {
        get { return learnedList; }
        set { 
            learnedList = value;
            string shows = string.Empty;
            if (learnedList != null) {
                foreach (DictCharacter show in learnedList) {
                    if (shows == string.Empty) {
                        shows = show.Source;
                    } else {
                        shows = shows + "、" + show.Source;
                    }
                }
            }
            showLabel.text = shows;
        }
    }

    void OnEnable() {
        GetData();
    }

    void GetData() {
        List<DictCharacter> list = null;

        try {
            list = remoteDataManager.QueryDictCharacterListByIds(getStudentInfoManager().StudyTask.TodayTask, this.gameObject, "GetData");

        } catch (UnityException e) {
            Debug.Log(e.Message);
            LearnedList = null;
            return;
        }

        if (list != null) {
            LearnedList = list;        
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
