// The characters learned in one book (server JSON): book id and comma-joined character ids.
using UnityEngine;

public class BookAmount{
	private string bid;
	private string learned;

	public string Bid{get{return bid;}set{bid = value;}}
	public string Learned{get{return learned;}set{learned = value;}}
}
