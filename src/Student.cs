// A student account (server answer of login/autoRegister/saveStudent; also the form object of saveStudent).
using UnityEngine;

public class Student{
	private string sid;
	private string password;
	private string name;
	private string sex;
	private string contact;

	public string Sid{get{return sid;}set{sid = value;}}
	public string Password{get{return password;}set{password = value;}}
	public string Name{get{return name;}set{name = value;}}
	public string Sex{get{return sex;}set{sex = value;}}
	public string Contact{get{return contact;}set{contact = value;}}
}
