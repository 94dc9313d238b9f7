// Parental gate on desktops (behind Prefabs/Windows/AnswerToConfirm): a sum for the parent to answer; the right
// answer confirms, a wrong one shows a tip and asks again.
using UnityEngine;

public class AnswerToConfirm : ConfirmWindow {

	public UILabel questionLabel;
	public UIInput answerInput;
	public UILabel tipsLabel;

	int answer;

	public override void OnEnable()
	{
		base.OnEnable();
		int a = Random.Range(11, 50);
		int b = Random.Range(11, 50);
		answer = a + b;
		questionLabel.text = "请家长回答：" + a + " + " + b + " = ?";
	}

	public void CheckAnswer()
	{
		if (answerInput.value.Trim() == answer.ToString())
		{
			Confirm();
		}
		else
		{
			tipsLabel.text = "答案错误，请重新计算";
			answerInput.value = string.Empty;
		}
	}
}
