using UnityEngine;
using System.Collections.Generic;

public class FindDifferentPrefab : MonoBehaviour {


	public List<FindDifferentQuestion> questionList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
