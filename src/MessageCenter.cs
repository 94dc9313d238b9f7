/*
 * Shows short-lived text messages in a UI grid and caps how many are visible at once. ShowMessage
 * builds an inactive message from the prefab. It shows the message at once, or parks it in
 * queueList when the grid already holds maxShowNum children. OnGUI then takes one queued message
 * per call whenever a slot is free, and lays out the grid each time. A slot frees up when a shown
 * message destroys itself at the end of its hide timer. The two shorter overloads only pick green
 * or red.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageCenter : MonoBehaviour {
	public UIGrid stringMessageGrid;
	public GameObject stringMessagePrefab;
	public List<GameObject> queueList;
	public int maxShowNum = 5;
	
	//显示一个消息
	public void ShowMessage(float showTime, string content, Color color)
	{
		// Parents the center under the MainCamera-tagged object so messages render in that UI.
		// Scale is reset because reparenting keeps the old world scale.
		if (this.transform.parent == null || this.transform.parent.gameObject.tag != "MainCamera") {
			this.transform.parent = GameObject.FindGameObjectWithTag ("MainCamera").transform;
			this.transform.localScale = Vector3.one;
		}
		GameObject go = (GameObject)GameObject.Instantiate (this.stringMessagePrefab);
		go.GetComponent<StringMessageContral>().ShowContent = content;
		go.GetComponent<StringMessageContral>().content.color =color;
		go.GetComponent<StringMessageContral>().showTime = showTime;
		// Stays inactive until ShowMessageObj runs, so queued messages are invisible.
		go.SetActive(false);
		
		// With maxShowNum 5 and five children already in the grid, the sixth message waits in the
		// queue.
		if (this.stringMessageGrid.GetChildList().size >= maxShowNum)//显示数量已达到最大值，放到队列中
		{//加入队列
			this.queueList.Add(go);
		}
		else
		{
			ShowMessageObj(go);
		}
	}
	
	private void ShowMessageObj(GameObject message)
	{
		message.SetActive(true);
		message.transform.parent = this.stringMessageGrid.gameObject.transform;
		message.transform.localPosition = Vector3.zero;
		message.transform.localScale = Vector3.one;
		// The hide countdown starts only here, so time spent waiting in the queue does not shorten
		// how long a message is shown.
		message.GetComponent<StringMessageContral>().StartHide();
		// Raises the message's depth past the highest depth under this object so it draws on top.
		Util.AddDepth (message, Util.MaxDepth (gameObject));
	}
	
	private void AddToQueue(GameObject go)
	{
		if (queueList == null)
		{
			queueList = new List<GameObject>();
		}
		queueList.Add(go);
	}
	
	private GameObject GetFirstQueue()
	{
		if (this.queueList == null)
		{
			return null;
		}
		// Takes the oldest entry and rebuilds the list from the rest, which keeps the queue
		// first-in, first-out.
		GameObject result = this.queueList[0];
		List<GameObject> list = new List<GameObject>(this.queueList.Count-1);
		for(int i=1; i<this.queueList.Count; i++)
		{
			list.Add(this.queueList[i]);
		}
		this.queueList = list;
		return result;
	}
	
	//显示一个消息
	public void ShowMessage(float showTime, string content)
	{
		ShowMessage (showTime, content, Color.green);
	}
	
	//显示一个消息
	public void ShowMessageError(float showTime, string content)
	{
		ShowMessage (showTime, content, Color.red);
	}
	
	// Use this for initialization
	void Start () {
		this.transform.localScale = 1 * Vector3.one;
	}
	
	void OnGUI()
	{
		//要显示
		if (this.stringMessageGrid.GetChildList().size < maxShowNum && this.queueList != null && this.queueList.Count > 0)
		{
			//从队列里取
			ShowMessageObj(GetFirstQueue());
		}
		
		// Runs on every GUI pass so shown and removed messages are laid out again.
		this.stringMessageGrid.Reposition();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
