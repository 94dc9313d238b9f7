/*
 * Draws a chart of a student's character-game accuracy per day. InitContent reuses valueList if
 * filled, else posts getDayCharacterGameAccuracy with num 7 and names
 * getDayCharacterGameAccuracyCallBack for the reply. A success code "1" assigns the list, whose
 * setter builds the axis labels and values and calls InitChart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class DayCharacterAccuracyChartContral : ChartContral {
	public DataRequestBase dataRequestBase;
	private List<DayCharacterGameAccuracy> dayCharacterGameAccuracyList;
	public List<DayCharacterGameAccuracy> DayCharacterGameAccuracyList {
		get {
			return dayCharacterGameAccuracyList;
		}
		set {
			dayCharacterGameAccuracyList = value;
			if(value == null) {
				// With no data the axes are redrawn with whatever labels they already hold.
				xLine.Show();
				yLine.Show();
				return;
			}
			xLine.scaleTextList = new List<string>();
			foreach(DayCharacterGameAccuracy v in dayCharacterGameAccuracyList) {
				xLine.scaleTextList.Add(v.DayId+"天");
			}
			yLine.scaleTextList = new List<string>();
			// Y ticks are 20, 40, 60, 80 and 100.
			int scaleValue = Mathf.CeilToInt(100f/5);
			for(int i=1;i <= 5;i ++) {
				yLine.scaleTextList.Add((i*scaleValue).ToString());
			}

			// Labels must be set before Show, which reads scaleTextList.
			xLine.Show();
			yLine.Show();
			valueList = new List<ChartValue>();
			foreach(DayCharacterGameAccuracy v in dayCharacterGameAccuracyList) {
				ChartValue t = new ChartValue();
				t.xValue = v.DayId + "天";
				int i = 0;
				// Without answers the day falls back to Score/Count rounded up, e.g. 250 over 3
				// gives 84, or 0 with no count; otherwise it is RightCount/AnswerCount*100 rounded
				// up, e.g. 7 of 9 gives 78.
				if(v.AnswerCount == 0){
					i = v.Count == 0 ? 0 : Mathf.CeilToInt(float.Parse(v.Score.ToString()) / float.Parse(v.Count.ToString()));
				}else {
					i = Mathf.CeilToInt(float.Parse(v.RightCount.ToString()) / float.Parse(v.AnswerCount.ToString()) * 100);
				}
				t.yValue = i.ToString();
				valueList.Add(t);
			}
			InitChart();
		}
	}
	public override void InitContent() {
		if(valueList != null && valueList.Count > 0) {
			xLine.Show();
			yLine.Show();

			InitChart();
		}else {
			Hashtable ht = new Hashtable();
			ht.Add("method","getDayCharacterGameAccuracy");
			ht.Add("callBack","getDayCharacterGameAccuracyCallBack");
			ht.Add("sid",getStudentInfoManager().Student.Sid);
			ht.Add("dayId",getStudentInfoManager().StudyTask.DayId);
			ht.Add("num","7");
			dataRequestBase.PostToServer<List<DayCharacterGameAccuracy>>(gameObject,ht,DataRequestBase.ServerType.API);
		}
	}
	private void getDayCharacterGameAccuracyCallBack(Hashtable ret) {
		ServerMessage sm = ret["message"] as ServerMessage;
		if(sm.Code.Equals("1")) {
			DayCharacterGameAccuracyList = ret["info"] as List<DayCharacterGameAccuracy>;
		}else {
		}
	}
    public override void InitChart() {
        base.InitChart();
    }
}
