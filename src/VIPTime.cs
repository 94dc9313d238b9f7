/*
 * Shows the dates of the student's service matching vipCode and sets isVip. ShowContent looks
 * through StudentInfoManager's service list for the first entry whose ServiceId equals vipCode and
 * shows vipTime with its start and end dates, plus des; with no vipCode, no services or no match,
 * it hides both and clears isVip. Start runs it once. With checkUpdte on, Update runs it every
 * frame while IsLoginWithOutLogin is false, and once that is true it runs once more and then
 * stops.
 */
using UnityEngine;

public class VIPTime : MonoBehaviour
{
		public UILabel vipTime;
		public string vipCode = "SZ01";
		public bool isVip;
		public string timePrefix = "VIP期限：";
		public string timeSuffix = string.Empty;
		public string timeFormat = "yyyy-MM-dd";
		public string timeConnect = "~";
		public GameObject des;
		public bool isChecked;
		public bool checkUpdte;

		// Use this for initialization
		void Start ()
		{
				ShowContent ();
		}

		void ShowContent ()
		{
				// An empty or null vipCode hides the display and marks the student as not VIP
				// without looking up services.
				if (vipCode == null || vipCode.Equals (string.Empty)) {
						if (des != null) {
								des.SetActive (false);
						}
						if (vipTime != null) {
								vipTime.gameObject.SetActive (false);
						}
						isVip = false;
						return;
				}

				StudentInfoManager infoManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
				if (infoManager.StudentServiceList != null && infoManager.StudentServiceList.Count > 0) {
						foreach (StudentService item in infoManager.StudentServiceList) {
								if (item.ServiceId.Equals (vipCode)) {
										if (vipTime != null) {
												vipTime.gameObject.SetActive (true);
										}
										if (des != null) {
												des.SetActive (true);
												if (vipTime != null) {
														// The text is timePrefix, start date, timeConnect,
														// end date, timeSuffix, each date formatted with
														// timeFormat; with the defaults, that is the prefix
														// and two yyyy-MM-dd dates joined by "~".
														vipTime.text = timePrefix + Util.GetDateDisplay (item.ActiveTime, timeFormat) + timeConnect + Util.GetDateDisplay (item.EndTime, timeFormat) + timeSuffix;
												}
										} else if (vipTime != null) {
												vipTime.text = timePrefix + Util.GetDateDisplay (item.ActiveTime, timeFormat) + timeConnect + Util.GetDateDisplay (item.EndTime, timeFormat) + timeSuffix;
										}
										isVip = true;
										// The method returns on the first match, so later entries
										// with the same ServiceId are ignored.
										return;
								}
						}
						// No service matched: clear the text and hide both objects.
						if (vipTime != null) {
								vipTime.text = string.Empty;
						}
						if (des != null) {
								des.SetActive (false);
						}
						if (vipTime != null) {
								vipTime.gameObject.SetActive (false);
						}
						isVip = false;
				} else {
						if (des != null) {
								des.SetActive (false);
						}
						if (vipTime != null) {
								vipTime.gameObject.SetActive (false);
						}
						isVip = false;
				}
	
		}

		// Update is called once per frame
		void Update ()
		{
				if (checkUpdte) {
						GameObject go = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
						StudentInfoManager infoManger = null;
						if (go != null) {
								infoManger = go.GetComponent<StudentInfoManager> ();
						}
						if (!isChecked) {
								ShowContent ();
								isChecked = true;
						}
						// isChecked is cleared only while IsLoginWithOutLogin is false, which
						// makes the next frame run ShowContent again.
						if (!infoManger.IsLoginWithOutLogin) {
								isChecked = false;
						}
				}
		}
}
