/*
 * Coordinates the FieldBase inputs beneath one form. OnEnable collects them, and Validation,
 * Changed, Clear and ResetOldValue loop over that array. InitFormPostData copies each field's text
 * into the matching settable property of a data object by reflection. It compares the field's
 * GameObject name with the property name after Util.upperFirst. ShowMessage and ShowError send
 * text to the global MessageCenter for one second.
 */
using UnityEngine;
using System;
using System.Reflection;
using SimpleSQL;
using System.Security.Cryptography;

public class FormBase : MonoBehaviour {

	public FieldBase[] fields;

	public void ShowMessage(string msg){
		MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		messageCenter.ShowMessage(1f,msg);
	}
	
	public void ShowError(string msg){
		MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		messageCenter.ShowMessageError(1f,msg);
	}
	
	public virtual void OnEnable(){
		this.fields = this.GetComponentsInChildren<FieldBase>();
	}
	
	//验证排除隐形灰色域内的项目
	public virtual bool Validation(){
		// Stops at the first failing field, so only that field's tip is shown.
		foreach(FieldBase fieldBase in this.fields){
			if(!fieldBase.Validation()){
				return false;
			}
		}
		return true;
	}
	
	//判断是否有修改
	public virtual bool Changed(){
		foreach(FieldBase fieldBase in this.fields){
			if(fieldBase.IsChanged()){
				return true;
			}
		}
		return false;
	}
	
	//清空当前表单
	public virtual void Clear(){
		foreach(FieldBase fieldBase in this.fields){
			fieldBase.InitValue(string.Empty);
		}
	}
	
	//初始化遍历所有输入框的值为原值
	public virtual void ResetOldValue(){
		foreach(FieldBase fieldBase in this.fields){
			// Passing each current value back through InitValue makes it the new oldValue, so
			// Changed returns false until the user edits again.
			fieldBase.InitValue(fieldBase.GetValue());
		}
	}
	
	//对外公开方法，根据PostData设置提交的表单参数
	public virtual bool InitFormPostData(object data){		
		try{
			Type type = data.GetType();
			PropertyInfo[] piList = type.GetProperties();

			foreach(FieldBase fieldBase in this.fields){
				string fieldValue = fieldBase.GetValue();
				if(fieldValue!=null){
					foreach (PropertyInfo item in piList)
					{
						string upName = Util.upperFirst(item.Name);
						if(upName == fieldBase.name){
							string setMethod = "set_"+item.Name;
							MethodInfo setter=type.GetMethod(setMethod);
							// The value is passed as a string, so only string-typed properties
							// accept it. Any other type throws, which ends the loop and returns
							// false, and fields already copied keep their new values.
							setter.Invoke(data, new object[]{fieldValue});
						}
					}
				}
			}
		}catch(Exception e){
			Debug.Log(e.Message);
			return false;
		}		
		return true;
	}

	public virtual string GetFieldValue(string fieldName){
		foreach(FieldBase fieldBase in this.fields){
			if(fieldName == fieldBase.name){
				return fieldBase.GetValue();
			}
		}
		// Null, not empty, signals that no field has that name.
		return null;
	}
}
