/*
 * Displays one property of an arbitrary data object in a label, an input, a toggle set or a
 * sibling FieldBase. Setting Data clears the outputs, then uses reflection to walk the object's
 * public properties. It picks the one whose name matches this GameObject's name, which Start may
 * set from fieldName. In date-range mode it fills the from and to labels instead. The matched
 * value can get a unit prefix, be shown as a date, be mapped to yes/no text, or be translated
 * through two parallel lists. With showColor, non-empty text is wrapped in NGUI color tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class FieldValueBase : MonoBehaviour {
	
	public UILabel valueLabel;
	
	public UIInput valueInput;

	public UILabel toLablel;

	public UIToggle[] valueToggles;
	
	public bool isDate = false;
	public bool isBool = false;
	public bool tranceShow = false;
	public bool showUnit = false;
	public bool showColor = false;

	public string preUnit;

	public string fieldName;
	
	public string yesString = "1";
	public string noString = "0";

	public bool isDateRange = false;
	public string fromField;
	public string toField;

	
	private object data;

	public virtual object Data{
		get{
			return data;
		}
		set{
			data = value;
			if(valueLabel!=null){
				valueLabel.text = string.Empty;
			}
			if(toLablel!=null){
				toLablel.text = string.Empty;
			}
			if(valueInput!=null){
				valueInput.value = string.Empty;
			}
			if(showColor){
				if(valueLabel!=null){
					valueLabel.color = Color.white;
				}
				if(toLablel!=null){
					toLablel.color = Color.white;
				}
			}
			// Throws if Data is set to null, since GetType is called on it.
			Type type = data.GetType();
			PropertyInfo[] piList = type.GetProperties();
			foreach(PropertyInfo prop in piList){
				string getMethod = "get_"+prop.Name;
				// Reads each value through its public get_ accessor method; a property without a
				// public getter yields null here and the Invoke below then throws.
				MethodInfo getM = type.GetMethod(getMethod);
				object tmp = getM.Invoke(data, new object[]{});
				//处理起始日期
				if(isDateRange){
					if(fromField.Equals(prop.Name)){
						if(tmp!=null && !tmp.ToString().Equals(string.Empty)&&valueLabel!=null){
							valueLabel.text =Util.GetDateDisplay(tmp.ToString(), "yyyy-MM-dd");
						}
					}
					if(toField.Equals(prop.Name)){
						if(tmp!=null && !tmp.ToString().Equals(string.Empty)){
							toLablel.text =Util.GetDateDisplay(tmp.ToString(), "yyyy-MM-dd");
						}
					}
				}else if(this.name.Equals(prop.Name)){
					if(tmp!=null && !tmp.ToString().Equals(string.Empty)){
						// Example: preUnit "$" and value 12 give "$12" before any display.
						if(showUnit && preUnit != string.Empty){
							tmp = this.preUnit + tmp.ToString();
						}
						if(this.GetComponent<FieldBase>()!=null){
							this.GetComponent<FieldBase>().InitValue(tmp.ToString());
						}
						SetTogglesValue(tmp.ToString());
						if(valueLabel!=null){
							valueLabel.text = tmp.ToString();
						}
						if(valueInput!=null){
							valueInput.value = tmp.ToString();
						}
						// These formats overwrite the raw text just written to valueLabel. Only
						// one applies, with isDate taking precedence over isBool and tranceShow.
						if(isDate){
							valueLabel.text = Util.GetDateDisplay(tmp.ToString(), "yyyy-MM-dd");
						}else if(isBool){
							valueLabel.text = Util.GetYesOrNo(yesString,noString,tmp.ToString());
						}else if(tranceShow){
							valueLabel.text = getTranShow(tmp.ToString());
						}
					}
					break;
				}
			}
			if(showColor){
				if(valueLabel!=null && valueLabel.text!=string.Empty){
					// [000000]...[-] is NGUI inline color markup that turns the text black and
					// then restores the previous color.
					valueLabel.text = "[000000]"+ valueLabel.text +"[-]";
				}
				if(toLablel!=null && toLablel.text!=string.Empty){
					toLablel.text = "[000000]"+ toLablel.text +"[-]";
				}
			}
		}
	}

	public virtual void Clear(){
		string val = string.Empty;
		SetTogglesValue (val);
		if(valueLabel!=null){
			valueLabel.text = val;
		}
		if(valueInput!=null){
			valueInput.value = val;
		}
		if(toLablel!=null){
			toLablel.text = val;
		}
	}

	private void SetTogglesValue(string val){
		if(valueToggles!=null && valueToggles.Length>0){
			foreach(UIToggle toggle in valueToggles){
				// The toggle named exactly val is checked and the others are cleared. Clear passes
				// an empty string, which unchecks all of them unless a toggle has an empty name.
				if(toggle.gameObject.name.Equals(val)){
					toggle.value = true;
				}else{
					toggle.value = false;
				}
			}
		}
	}

	public List<string> stringTranList;
	public List<string> stringShowList;

	/// <summary>
	/// Returns the stringShowList entry at the same index as param in stringTranList. Example:
	/// ["1","2"] and ["A","B"] map "2" to "B", and unknown values come back unchanged.
	/// </summary>
	private string getTranShow(string param){
		for(int i=0;i<stringTranList.Count;i++){
			if(param.Equals(this.stringTranList[i])){
				return this.stringShowList[i];
			}
		}
		return param;
	}

	public virtual string GetValue(){
		return this.valueLabel.text;
	}
	
	void Start () {
		// Renaming the GameObject here is what lets Data match a property whose name differs from
		// the scene object's name.
		if(this.fieldName != null && this.fieldName != string.Empty){
			this.name = fieldName;
		}
	}
	
	
	void Update () {
	
	}
}
