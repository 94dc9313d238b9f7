/*
 * Shows the characters in today's study task as one label, their Source texts joined by "、".
 * GetData queries the dictionary entries for the task's ids whenever the object is enabled. The
 * LearningList setter rebuilds the label text from the result.
 */
using System.Collections.Generic;
using UnityEngine;

public class learningShow : GlobalBase {
    public UILabel showLabel;
    public RemoteDataManager remoteDataManager;

    private List<DictCharacter> learningList;

    public List<DictCharacter> LearningList {
        get { return learningList; }
        set { 
            learningList = value;
            string shows = string.Empty;
            // A null list leaves the label empty; sources A and B give "A、B".
            if (learningList != null) {
                foreach (DictCharacter show in learningList) {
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
            // The query receives this object and this method's name; a null result leaves the
            // current list and label unchanged.
            list = remoteDataManager.QueryDictCharacterListByIds(getStudentInfoManager().StudyTask.TodayTask, this.gameObject, "GetData");

        } catch (UnityException e) {
            Debug.Log(e.Message);
            LearningList = null;
            return;
        }

        if (list != null) {
            LearningList = list;        
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
