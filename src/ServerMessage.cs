// The status part ("Message") of every server answer: Code "1" means success, Message is the text to show.
using UnityEngine;

public class ServerMessage{
	private string code;
	private string message;

	public string Code{get{return code;}set{code = value;}}
	public string Message{get{return message;}set{message = value;}}
}
