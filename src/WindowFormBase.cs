/*
 * Popup window with form fields that keeps WindowBase's show animation on enable and then collects
 * the FieldBase children. Validation stops at the first field that fails. ShowMessage and
 * ShowError behave like those on FormBase.
 */
using UnityEngine;
using SimpleSQL;
using System.Security.Cryptography;

public class WindowFormBase : WindowBase {

	public FieldBase[] fields;

	public void ShowMessage(string msg){
		MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		messageCenter.ShowMessage(1f,msg);
	}
	
	public void ShowError(string msg){
		MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		messageCenter.ShowMessageError(1f,msg);
	}
	
	public override void OnEnable(){
		// Calling base first keeps the open animation running.
		base.OnEnable();
		this.fields = this.GetComponentsInChildren<FieldBase>();
	}
	
	//验证排除隐形灰色域内的项目
	public virtual bool Validation(){
		foreach(FieldBase fieldBase in this.fields){
			if(!fieldBase.Validation()){
				return false;
			}
		}
		return true;
	}
}
