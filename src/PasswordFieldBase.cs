/*
 * Adds password rules on top of the required check. An old password must equal the logged-in
 * student's stored password, a new one needs at least 6 characters, and a repeat must equal
 * compareField's value. Any failure writes its tip and returns false, and success clears the tip.
 */
using UnityEngine;

public class PasswordFieldBase : FieldBase
{
	public enum PasswordType{
		OldPassword = 0,
		NewPassword =1,
		RepeatPassword = 2
	}

	public PasswordType passwordType = PasswordType.NewPassword;

	public FieldBase compareField;

	public override bool Validation ()
	{
		//先进行必填检测
		if(!base.Validation()){
			return false;
		}
		//依次判断旧密码检查是否与数据存储中的相匹配
		if(passwordType == PasswordType.OldPassword){
			if(!getStudentInfoManager().Student.Password.Equals(this.GetValue())){
				if(this.tipsLabel!=null){
					this.tipsLabel.text = "密码错误";
				}
				return false;
			}
		}else if(passwordType == PasswordType.NewPassword){ //检查密码是否小于6位
			// Counts characters, so "12345" fails and "123456" passes.
			if(this.GetValue().Length<6){
				if(this.tipsLabel!=null){
					this.tipsLabel.text = "密码至少要6位";
				}
				return false;
			}
		}else if(passwordType == PasswordType.RepeatPassword){ //检查两次密码是否一致
			if(!compareField.GetValue().Equals(this.GetValue())){
				if(this.tipsLabel!=null){
					this.tipsLabel.text = "两次密码输入不同";
				}
				return false;
			}
		}

		if(this.tipsLabel!=null){
			this.tipsLabel.text = string.Empty;
		}
		return true;
	}


}
