/*
 * Draws two bars, learned characters against mastered ones. InitContent reuses valueList if
 * filled, else queries remoteDataManager for the mastered list; a thrown UnityException still
 * draws the chart with 0 mastered, while a null reply leaves it as it is. The setter sizes the Y
 * axis, shows both axes and calls InitChart.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasteryCharacterChartContral : ChartContral {
	public RemoteDataManager remoteDataManager;
	private List<CharacterStatistics> masteryCharacterStatisticsList;
	public List<CharacterStatistics> MasteryCharacterStatisticsList {
		get {
			return masteryCharacterStatisticsList;
		}
		set {
			masteryCharacterStatisticsList = value;
			xLine.scaleTextList = new List<string>();
			xLine.scaleTextList.Add("已学");
			xLine.scaleTextList.Add("掌握");
			yLine.scaleTextList = new List<string>();
			// The Y top is twice the learned count, capped at 900, split into six ticks rounded
			// up: 100 learned gives 34 to 204, and 500 learned gives 150 to 900.
			float maxValue = getStudentInfoManager().allLearnedList.Count * 2;
			if(maxValue > 900f) {
				maxValue = 900f;
			}
			int scaleValue = Mathf.CeilToInt(maxValue / 6);
			for(int i=1;i <= 6;i ++) {
				yLine.scaleTextList.Add((i*scaleValue).ToString());
			}

			xLine.Show();
			yLine.Show();
			valueList = new List<ChartValue>();
			ChartValue c1 = new ChartValue();
			c1.xValue = "已学";
			c1.yValue = getStudentInfoManager().allLearnedList.Count.ToString();
			// Each bar has a fixed colour.
			c1.color = new Color(245f/255f,92f/255f,20f/255f,1);
			valueList.Add(c1);
			ChartValue cm = new ChartValue();
			cm.xValue = "掌握";
			// A null or empty list counts as 0 mastered.
			if(masteryCharacterStatisticsList != null && masteryCharacterStatisticsList.Count > 0) {
				cm.yValue = masteryCharacterStatisticsList.Count.ToString();
			}else {
				cm.yValue = "0";
			}
			cm.color = new Color(51/255f,199/255f,253/255f,1);
			valueList.Add(cm);

			InitChart();
		}
	}
	public override void InitContent() {
		if(valueList != null && valueList.Count > 0) {
			xLine.Show();
			yLine.Show();

			InitChart();
		}else {
			List<CharacterStatistics> csl = null;
			try {
				csl = remoteDataManager.QueryMasteryCharacterStatistcsList(getStudentInfoManager().Student.Sid,gameObject,"InitContent");
			}catch(UnityException e) {
				Debug.Log(e.Message);
				MasteryCharacterStatisticsList = null;
				return;
			}
			if(csl!=null){
				MasteryCharacterStatisticsList = csl;
			}
		}
	}
    public override void InitChart() {
        base.InitChart();
    }
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
