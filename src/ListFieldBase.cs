/*
 * Shows a list-valued property of a data object as rows in an NGUI grid. Setting Data empties the
 * grid and finds by reflection the property named like this GameObject. It casts that value to a
 * List of OrderRecord and instantiates one item prefab per record. Each row's ResultBase receives
 * its record, and a click on the row opens that row's detail window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class ListFieldBase : MonoBehaviour {

	public UIGrid grid;
	public GameObject item;
	public UIScrollView scrollView;

	private object data;

	
	public virtual object Data{
		get{
			return data;
		}
		set{
			data = value;
			RemoveGrid();
			Type type = data.GetType();
			PropertyInfo[] piList = type.GetProperties();
			foreach(PropertyInfo prop in piList){
				string getMethod = "get_"+prop.Name;
				MethodInfo getM = type.GetMethod(getMethod);
				object tmp = getM.Invoke(data, new object[]{});
				if(this.name.Equals(prop.Name)){
					if(tmp!=null){ 
						// The cast throws if the matched property holds anything other than a
						// List<OrderRecord>.
						List<OrderRecord> list = (List<OrderRecord>)tmp;
						InitGrid(list);
					}
					break;
				}
			}
		}
	}


	private void InitGrid(List<OrderRecord> temp){
		RemoveGrid();
		foreach(var one in temp){
			AddItem(one);
			grid.Reposition();
		}		
		UpdateScrollBar();
		grid.Reposition();
	}

	private void UpdateScrollBar(){
		if(scrollView!=null){
			scrollView.verticalScrollBar.value = 0;
			scrollView.verticalScrollBar.ForceUpdate();
			scrollView.OnScrollBar();
			scrollView.UpdatePosition();
		}
	}

	private void AddItem(object arg){
		GameObject tmpObj = (GameObject)GameObject.Instantiate(item);
		tmpObj.transform.parent = this.grid.transform;
		tmpObj.transform.localScale = Vector3.one;
		tmpObj.transform.localPosition = Vector3.zero;
		tmpObj.GetComponent<ResultBase>().Data = arg;
		tmpObj.GetComponent<UIEventTrigger>().onClick.Add (new EventDelegate(tmpObj.GetComponent<ResultBase>(),"ShowItemDetail"));
	}

	//清除表格原有的项目	
	private void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){
			// DestroyImmediate removes the children this frame, so the Reposition that follows no
			// longer counts them.
			GameObject.DestroyImmediate(child.gameObject);
		}
		UpdateScrollBar();
		grid.Reposition();
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
