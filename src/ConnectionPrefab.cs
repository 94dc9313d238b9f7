using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class ConnectionPrefab : MonoBehaviour
{
	/// <summary>
	/// One question per step, read by LoadFinish from the bundle's main asset.
	/// </summary>
	public List<ConnectionQuestion> questions;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
