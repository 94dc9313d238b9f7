/*
 * Component holding one connection question: its two item lists, its prompt clip and its
 * description text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

[System.Serializable]
public class ConnectionQuestion:MonoBehaviour
{
	public List<ConnectionGroup> group1Items;
	public List<ConnectionGroup> group2Items;
	public AudioClip  audioClip;
	public string des;

	void Start ()
	{
	}

	void Update ()
	{
	}
}
