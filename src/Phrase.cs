// A phrase of a character (server JSON, part of Character).
using System;

[Serializable]
public class Phrase{
	private string text;

	public string Text{get{return text;}set{text = value;}}
}
