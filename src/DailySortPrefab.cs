using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class DailySortPrefab : MonoBehaviour
{
	/// <summary>
	/// One question per step, read by DailySortMainContral.LoadFinish from the bundle.
	/// </summary>
	public List<DailySortQuestion> questionList;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
