using UnityEngine;

public class PressToConfirm : ConfirmWindow {

	//按下开始时间
	public float holdStartTime;
	//按下时间
	public float holdTime;
	//是否按下
	public bool isHold = false;

	public float holdOkTime = 3.0f;
	
	// Use this for initialization
	void Start () {
	}
	
	public void OnPress()
	{
		this.isHold = true;
		this.holdStartTime = Time.time;
	}

	/// <summary>
	/// Raises the over event.
	/// </summary>
	public void OnOver()
	{
		if (this.isHold) 
		{
			// Moving back over the button while held restarts the timer, so a full holdOkTime is
			// needed again.
			this.holdStartTime = Time.time;
		}
	}
	
	public void OnRelease()
	{
		this.isHold = false;
	}

	// Update is called once per frame
	public override void Update () {
		if (!this.isHold) 
		{
			this.holdStartTime = 0;
			this.holdTime = 0;
		}
		
		if (this.isHold) 
		{
			this.holdTime = Time.time - this.holdStartTime;
		} 

		// Fires after holdOkTime seconds of holding, 3 by default. isHold is cleared first so it
		// fires only once.
		if (this.isHold && this.holdTime > this.holdOkTime) 
		{
			this.isHold = false;
			Confirm();
		}
	}
}
