// Table Loginlog: the accounts logged in on this device (password DES-encrypted in the table), for auto login.
using System;
using SimpleSQL;

[Serializable]
public class Loginlog
{
	private string sid;
	private string password;
	private int loginTime;

	public Loginlog ()
	{
	}

	public string Sid{get{return sid;}set{sid = value;}}
	public string Password{get{return password;}set{password = value;}}
	public int LoginTime{get{return loginTime;}set{loginTime = value;}}
}
