using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class ColorGraphicsPrefab : MonoBehaviour
{
	/// <summary>
	/// One entry per step; each string is given to colorPanelContral.colors.
	/// </summary>
	public List<string> indexs;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
