/*
 * Shows one ability group as a percentage bar, and on ShowDetail opens a detail popup that
 * receives the group's statistics list.
 */
using UnityEngine;

public class gameTypeStatisticsItemControl : MonoBehaviour
{
		private AbilityValueObject abilityValueObject;
		public AbilityValueObject AbilityValueObject {
				get {
						return abilityValueObject;
				}
				set {
						abilityValueObject = value;
						desLabel.text = abilityValueObject.type.ToString ();

						//显示正确的数值

						valueShow.suffix = "%";
						valueShow.total = 100;

						// The CalculateScores result is scaled so that 800 maps to 100% and is
						// capped at 100: 400 shows 50%, and 1000 shows 100%.
						float scoreValue = abilityValueObject.CalculateScores () * 100 / 800;
						if (scoreValue > 100) {
								scoreValue = 100;
						}
						valueShow.Value = scoreValue;
				}
		}

		public ProcessBarShowContral valueShow;
		public UILabel desLabel;
		public ShowObject showObj;

		public void ShowDetail ()
		{
				GameObject popup = showObj.Show ();
				popup.GetComponent<MiniGameDetailStatisticsWindowContral> ().AbilityList = abilityValueObject.abilityStatisticsList;
		}

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
