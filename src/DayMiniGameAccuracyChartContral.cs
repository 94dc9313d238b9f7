/*
 * Draws daily mini-game accuracy in the same way as the character-accuracy chart. InitContent
 * reuses valueList or posts getDayMiniGameAccuracy with num 7, and the callback assigns the list
 * on code "1" or shows the server message. The setter labels X with DayId plus 天, Y with 20 to
 * 100, and feeds one value per day to InitChart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class DayMiniGameAccuracyChartContral : ChartContral {
	public DataRequestBase dataRequestBase;
	private List<DayMiniGameAccuracy> dayMiniGameAccuracyList;
	public List<DayMiniGameAccuracy> DayMiniGameAccuracyList {
		get {
			return dayMiniGameAccuracyList;
		}
		set {
			dayMiniGameAccuracyList = value;
			// No data redraws the axes with their existing labels.
			if(value == null) {
				xLine.Show();
				yLine.Show();
				return;
			}
			xLine.scaleTextList = new List<string>();
			foreach(DayMiniGameAccuracy v in dayMiniGameAccuracyList) {
				xLine.scaleTextList.Add(v.DayId+"天");
			}
			yLine.scaleTextList = new List<string>();
			int scaleValue = Mathf.CeilToInt(100f/5);
			for(int i=1;i <= 5;i ++) {
				yLine.scaleTextList.Add((i*scaleValue).ToString());
			}

			// Axes are shown after their labels are set, since ChartLine.Show reads scaleTextList.
			xLine.Show();
			yLine.Show();
			valueList = new List<ChartValue>();
			foreach(DayMiniGameAccuracy v in dayMiniGameAccuracyList) {
				ChartValue t = new ChartValue();
				t.xValue = v.DayId + "天";
				int i = 0;
				// Accuracy is RightCount/AnswerCount*100 rounded up, e.g. 2 of 3 gives 67; no
				// answers gives 0.
				i =	v.AnswerCount == 0 ? 0 : Mathf.CeilToInt(float.Parse(v.RightCount.ToString()) / float.Parse(v.AnswerCount.ToString()) * 100);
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
			ht.Add("method","getDayMiniGameAccuracy");
			ht.Add("callBack","getDayMiniGameAccuracyCallBack");
			ht.Add("sid",getStudentInfoManager().Student.Sid);
			ht.Add("dayId",getStudentInfoManager().StudyTask.DayId);
			ht.Add("num","7");
			dataRequestBase.PostToServer<List<DayMiniGameAccuracy>>(gameObject,ht,DataRequestBase.ServerType.API);
		}
	}
	private void getDayMiniGameAccuracyCallBack(Hashtable ret) {
		ServerMessage sm = ret["message"] as ServerMessage;
		if(sm.Code.Equals("1")) {
			DayMiniGameAccuracyList = ret["info"] as List<DayMiniGameAccuracy>;
		}else {
			ShowError(sm.Message);
		}
	}
    public override void InitChart() {
        base.InitChart();
    }
}
