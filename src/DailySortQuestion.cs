/*
 * Component holding one sort question's prompt clip, item templates and description.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class DailySortQuestion:MonoBehaviour
{
	public AudioClip  audioClip;
	public List<DailySortItem> itemList;
	public string des;

	void Start ()
	{
	}

	void Update ()
	{
	}
}
