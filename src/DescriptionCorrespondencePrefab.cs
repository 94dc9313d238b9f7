using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the question list read from the asset bundle's main asset when the game loads.
/// </summary>
public class DescriptionCorrespondencePrefab : MonoBehaviour {


	public List<DescriptionCorrespondenceQuestion> questionList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
