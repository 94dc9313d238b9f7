/*
 * Wraps one form input behind a common value interface: a text UIInput, a set of UIToggle options,
 * or a drop list with no wiring. Init finds the components and sets isInit, and OnEnable reruns it
 * each time. InitValue records the shown value as oldValue so that IsChanged can compare against
 * it. Validation enforces the required flag and reports through tipsLabel or the message center.
 * OnGUI shows or hides the required marker.
 */
using UnityEngine;

public class FieldBase : GlobalBase {

	public enum FieldType
	{
		CheckBox = 0,
		Text = 1,
		DropList = 2,
	}

	public FieldType type = FieldType.Text;
	public bool isNeed = false;
	public GameObject isNeedMark;
	public string tipsString = "该项为必填项";

	public string fieldName;
	
	public UIInput input;
	public UIToggle[] toggles;
	public string oldValue;

	public UILabel tipsLabel;

	/// <summary>
	/// 基础初始化方法
	/// 分配组件给不同类型的输入组件
	/// </summary>
	public virtual void Init()  {
		//根据类型初始化组件
		switch (type){
			case FieldType.Text:
				if(this.GetComponent<UIInput>()!=null){
					input = this.GetComponent<UIInput>();
				}else{
					// Takes the first child UIInput; the index throws if the field has no UIInput
					// anywhere beneath it.
					input = this.GetComponentsInChildren<UIInput>()[0];
				}
				break;
			case FieldType.CheckBox:
				if(this.GetComponentsInChildren<UIToggle>()!=null){
					toggles = this.GetComponentsInChildren<UIToggle>();
				};
				break;
			case FieldType.DropList:
				break;
		}
		this.isInit = true;
		if(tipsLabel!=null){
			tipsLabel.text = string.Empty;
		}
	}

	public virtual void OnEnable(){
		Init ();
	}

	//初始化显示的值
	public virtual void InitValue(string val){
		if(!isInit){
			Init ();
		}
		switch (type){
		case FieldType.Text:
			input.value = val;
			break;
		case FieldType.CheckBox:
			foreach(UIToggle toggle in toggles){
				// The toggle whose GameObject name equals val is checked and all others are
				// cleared, so toggle names serve as the option values.
				if(val.Equals(toggle.gameObject.name)){
					toggle.value = true;
				}else{
					toggle.value = false;
				}
			}
			break;
		case FieldType.DropList:
			input.value = val;
			break;
		}
		oldValue = val;
	}

	//获取当前值
	public virtual string GetValue(){
		switch (type){
		case FieldType.Text:
			return input.value;
		case FieldType.CheckBox:
			// Returns the name of the first checked toggle; with none checked, it falls through to
			// the empty string.
			foreach(UIToggle toggle in toggles){
				if(toggle.value){
					return toggle.gameObject.name;
				}
			}
			break;
		case FieldType.DropList:
			return string.Empty;
		}
		return string.Empty;
	}

	//判断值是否发生了变化
	public virtual bool IsChanged(){
		if(GetValue () != oldValue){
			return true;
		}
		return false;
	}

	//验证是否满足条件
	public virtual bool Validation(){
		if(this.isNeed){
			// Only an exactly empty string fails; a value of spaces passes.
			if(GetValue().Equals(string.Empty)){
				if(tipsLabel!=null){
					tipsLabel.text = tipsString;
				}else{
					// Without a tips label, the message appears for 1 second through the shared
					// message center.
					getMessageCenter().ShowMessage(1.0f,tipsString);
				}
				switch (type){
				case FieldType.Text:
					// Selecting the input puts focus on the missing text field.
					this.input.isSelected = true;
					break;
				case FieldType.CheckBox:
					break;
				case FieldType.DropList:
					break;
				}
				return false;
			}else{
				if(tipsLabel!=null){
					tipsLabel.text = string.Empty;
				}
				return true;
			}
		}
		return true;
	}
	
	//初始化对象
	public virtual void InitObject(object obj){
		
	}

	/// <summary>
	/// OnGUI can run several times per frame, so the marker's visibility follows isNeed on every
	/// GUI pass.
	/// </summary>
	public virtual void OnGUI(){
		if(isNeed){
			if(this.isNeedMark!=null){
				this.isNeedMark.SetActive(true);
			}
		}else{
			if(this.isNeedMark!=null){
				this.isNeedMark.SetActive(false);
			}
		}
	}
}
