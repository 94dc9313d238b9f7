using UnityEngine;

public class learnedShow : GlobalBase
{
		public UILabel showLabel;
		private string learnedNum;
		public string LearnedNum {
				get {
						return learnedNum;
				}
				set {
						learnedNum = value;
						showLabel.text = learnedNum;
				}
		}

		void OnEnable ()
		{
				GetData ();
		}

		void GetData ()
		{
				// Recounted on every enable, so the number follows allLearnedList.
				LearnedNum = getStudentInfoManager ().allLearnedList.Count.ToString ();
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
