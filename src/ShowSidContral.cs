using UnityEngine;

public class ShowSidContral : GlobalBase
{
		public UILabel label;

		/// <summary>
		/// OnGUI can run several times per frame. The label keeps its last sid while
		/// IsLoginWithOutLogin is false.
		/// </summary>
		void OnGUI ()
		{
				if (label != null && getStudentInfoManager () != null && getStudentInfoManager().IsLoginWithOutLogin) {
						label.text = getStudentInfoManager ().Student.Sid;
				}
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
