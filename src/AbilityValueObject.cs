/*
 * Holds one ability category with its statistics entries and adds up a float score from them;
 * CalculateScores returns the total and does not set scores.
 */
using System.Collections.Generic;

public class AbilityValueObject {

	public enum AbilityValueType{观察力,记忆力,对应能力,辨别能力,识字能力,理解能力,分析能力}
	public AbilityValueType type;
	public List<AbilityStatistics> abilityStatisticsList ;
	public int scores;

	public float CalculateScores()
	{
		float rate = 0;
		float result = 0;
		foreach (AbilityStatistics abilitystatistics in abilityStatisticsList) {
			// Example: RightCount 8, AnswerCount 10, GameTime 20, GameCount 1 gives 8 + 60 + 30 =
			// 98; with zero answers only GameCount*30 is added.
			rate = (abilitystatistics.AnswerCount == 0 ? 0 : (float)abilitystatistics.RightCount/abilitystatistics.AnswerCount*10+abilitystatistics.GameTime/abilitystatistics.AnswerCount*30f)+(abilitystatistics.GameCount)*30;
			result +=rate;
		}
		return result;
	}
}
