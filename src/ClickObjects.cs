using UnityEngine;
using System.Collections.Generic;


public class ClickObjects : MonoBehaviour {
	public List<ClickItem> clickItems;
	public bool isShow=true;

	/// <summary>
	/// Setting this shows or hides every item in clickItems at once; reading it only returns the
	/// field.
	/// </summary>
	public bool IsShow{
		get{
			return isShow;
		}
		set{
			isShow=value;
			if(isShow){
				foreach(ClickItem c in clickItems){
					c.Show();
				}
			}else{
				foreach(ClickItem c in clickItems){
					c.Hide();
				}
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
