// Confirmation popup: shows a message; Confirm() sends confirmFunction to target, then closes the window.
using UnityEngine;

public class ConfirmWindow : WindowBase {

	public GameObject target;
	public string confirmFunction;
	public string message;
	public UILabel messageLabel;

	/// <summary>
	/// 确认：通知目标后关闭窗口（目标可能已销毁本窗口）
	/// </summary>
	public void Confirm()
	{
		if (target != null && confirmFunction != null && confirmFunction != string.Empty)
		{
			target.SendMessage(confirmFunction, SendMessageOptions.DontRequireReceiver);
		}
		if (this != null)
		{
			Close();
		}
	}

	// message is set after Instantiate, so it is shown here
	public virtual void Update()
	{
		if (messageLabel != null && message != null && messageLabel.text != message)
		{
			messageLabel.text = message;
		}
	}
}
