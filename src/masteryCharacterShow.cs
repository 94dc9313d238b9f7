/*
 * Shows the characters the student has mastered, using two queries. GetData fetches per-character
 * statistics for the student id. Assigning them through MasteryCharacterStatisticsList triggers
 * GetShowData, which joins their ids with commas and fetches the matching dictionary entries.
 * Assigning those through MasteryCharacterList writes their Source texts to the label, joined by
 * "、".
 */
using System.Collections.Generic;
using UnityEngine;

public class masteryCharacterShow : GlobalBase {
    public UILabel showLabel;
    public RemoteDataManager remoteDataManager;

    private List<CharacterStatistics> masteryCharacterStatisticsList;
    private List<DictCharacter> masteryCharacterList;

    public List<DictCharacter> MasteryCharacterList {
        get { return masteryCharacterList; }
        set {
            masteryCharacterList = value;
            string shows = string.Empty;
            if (masteryCharacterList != null) {
                foreach (DictCharacter show in masteryCharacterList) {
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

    /// <summary>
    /// Setting statistics chains the second query; setting null clears the shown characters
    /// instead.
    /// </summary>
    public List<CharacterStatistics> MasteryCharacterStatisticsList {
        get { return masteryCharacterStatisticsList; }
        set {
            masteryCharacterStatisticsList = value;
            if (masteryCharacterStatisticsList != null) {
                GetShowData();
            } else {
                MasteryCharacterList = null;
            }
        }
    }

    void OnEnable() {
        // The loading text stays until a list arrives.
        showLabel.text = "正在加载";
        GetData();
    }

    void GetData() {
        List<CharacterStatistics> list = null;

        try {
            // A null result leaves the statistics and the label as they were; an exception clears
            // both.
            list = remoteDataManager.QueryMasteryCharacterStatistcsList(getStudentInfoManager().Student.Sid, this.gameObject, "GetData");

        } catch (UnityException e) {
            Debug.Log(e.Message);
            MasteryCharacterStatisticsList = null;
            return;
        }

        if (list != null) {
            MasteryCharacterStatisticsList = list;
        }
    }

    void GetShowData() {
        List<DictCharacter> list = null;

        try {

            string ids = string.Empty;

            if (masteryCharacterStatisticsList != null) {
                foreach (CharacterStatistics statistics in masteryCharacterStatisticsList) {
                    // Example: statistics with ids 12 and 40 give "12,40".
                    if (ids == string.Empty) {
                        ids = statistics.Id;
                    } else {
                        ids = ids + "," + statistics.Id;
                    }
                }
            }

            // The query receives this object and GetShowData's name; a null result leaves the
            // label as it was.
            list = remoteDataManager.QueryDictCharacterListByIds(ids, this.gameObject, "GetShowData");

        } catch (UnityException e) {
            // On a query exception the shown characters are cleared, which empties the label.
            Debug.Log(e.Message);
            MasteryCharacterList = null;
            return;
        }

        if (list != null) {
            MasteryCharacterList = list;
        }
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
