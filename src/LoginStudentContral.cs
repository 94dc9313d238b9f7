/*
 * Handles switching and logging out the current student. ChangeStudent opens a login window whose
 * callback closes only the enclosing window. LogoutConfirm shows a confirm popup whose confirm
 * action is Logout, which opens the login window while deleting the current sid and then closes
 * the enclosing window.
 */
using UnityEngine;

public class LoginStudentContral : GlobalBase
{
		public ShowObject showConfirm;

		public void ChangeStudent ()
		{
				GameObject loginWindow = getStudentInfoManager ().ShowLoginWindow ();
				//加载新页面，回调关闭，后面的页面不关闭
				loginWindow.GetComponent<LoginWindowContral> ().target = gameObject.GetComponentInParent<WindowBase> ().gameObject;
				loginWindow.GetComponent<LoginWindowContral> ().callbackMethod = "Close";
		}

		public void LogoutConfirm ()
		{
				GameObject popup = showConfirm.Show ();
				string message = "目前您在本设备中使用的账号是：" + getStudentInfoManager ().Student.Sid + "\n\n" +
						"您正在操作注销账号，注销后在本设备中该账号的信息将删除。您确定要注销账号吗？\n\n" +
						"[01850d]提示：如果您在他人设备中使用，建议注销账号。[-]";
				// confirmFunction and target name Logout on this gameObject as the confirm action;
				// the message embeds the current sid and colours its hint with an NGUI colour tag.
				popup.GetComponent<ConfirmWindow> ().confirmFunction = "Logout";
				popup.GetComponent<ConfirmWindow> ().target = gameObject;
				popup.GetComponent<ConfirmWindow> ().message = message;
		}

		void Logout ()
		{
				getStudentInfoManager ().ShowLoginWindowWithSidAndDeleteSid (getStudentInfoManager ().Student.Sid);
				//加载新页面，回调关闭，后面的页面一起关闭
				GetComponentInParent<WindowBase> ().Close ();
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
