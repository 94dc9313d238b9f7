/*
 * Each frame, hides disableObject (this object by default) while the student is a VIP. When VIP
 * status ends, it shows the object again and replays its animation.
 */
using UnityEngine;

/// <summary>
/// Remove if vip.
/// </summary>
public class RemoveIfVIP : GlobalBase
{
	//是否不显示
	public bool dontShow;
	//striped的对象
	public GameObject disableObject;
	
	// Use this for initialization
	void Start ()
	{
		this.dontShow = false;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if (this.disableObject == null) 
		{
			this.disableObject = this.gameObject;
		}

		// Hides the object when the student is a VIP and either it is not hidden yet or something
		// has made it active again.
		if (getStudentInfoManager().IsVIPWithOutLog && this.dontShow == false || getStudentInfoManager().IsVIPWithOutLog && NGUITools.GetActive(this.disableObject)) 
		{
			this.disableObject.SetActive(false);
			this.dontShow = true;
		} 
		else if (this.dontShow && !getStudentInfoManager().IsVIPWithOutLog) 
		{
			// Shows the object again only if this component hid it, which dontShow records.
			this.disableObject.SetActive(true);  
			if (this.disableObject.GetComponent<AnimBase>() != null) 
			{
				this.disableObject.GetComponent<AnimBase>().PlayAnim();
			}
			this.dontShow = false;
		}
	}
}
