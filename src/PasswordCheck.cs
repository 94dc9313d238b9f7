using UnityEngine;

public class PasswordCheck : GlobalBase
{
		public GameObject disableObject;

		// Use this for initialization
		void Start ()
		{
		}

		void CheckPassword ()
		{
				// Runs every frame, so disableObject shows exactly while the password still equals
				// the initial one.
				if (getStudentInfoManager ().Student.Password == GlobalStaticParameter.GLOBAL_INIT_PASSWORD) {
						disableObject.SetActive (true);
				} else {
						disableObject.SetActive (false);
				}
		}

		// Update is called once per frame
		void Update ()
		{
				CheckPassword ();
		}
}
