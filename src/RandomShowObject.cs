using UnityEngine;
using System.Collections.Generic;

public class RandomShowObject : MonoBehaviour {
	
	public List<GameObject> objectList;
	void OnEnable()
	{
		RandomShow ();
	}
	
	/// <summary>
	/// Randoms the show one of the object.
	/// </summary>
	public void RandomShow()
	{
		// The upper bound is exclusive, so the index is always within the list. An empty list
		// enables nothing.
		int random = UnityEngine.Random.Range(0, objectList.Count);
		for (int i = 0; i < objectList.Count; i++) 
		{
			if (i == random) 
			{
				objectList[i].SetActive(true);
			}
			else
			{
				objectList[i].SetActive(false);
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
