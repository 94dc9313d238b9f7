/*
 * Presents one data object through every FieldValueBase and ListFieldBase beneath it, found in
 * OnEnable when the arrays are empty. Setting Data hands the same object to each of them and
 * scrolls any child scroll view back to the top. ShowItemDetail opens a fresh detail window under
 * the main camera and passes this object's data to the window's own ResultBase.
 */
using UnityEngine;

public class ResultBase : MonoBehaviour {

	
	public FieldValueBase[] fields;
	public ListFieldBase[] lists;

	public GameObject detailWindowPrefab;
	public GameObject detailWindow;

	private object data;

	public virtual void OnEnable(){
		if(this.fields == null || this.fields.Length == 0){
			this.fields = this.GetComponentsInChildren<FieldValueBase>(true);
		}
		if(this.lists == null || this.lists.Length == 0){
			this.lists = this.GetComponentsInChildren<ListFieldBase>(true);
		}
	}

	public void ShowItemDetail(){
		//检测是否已经有DetailWindow指向区域
		if(this.detailWindow!=null){
			// Only one detail window is kept per result; the previous one is destroyed before the
			// new one is made.
			GameObject.Destroy(this.detailWindow);
		}
		this.detailWindow = (GameObject)GameObject.Instantiate(this.detailWindowPrefab);
		this.detailWindow.transform.parent = GameObject.FindGameObjectWithTag("MainCamera").transform;
		this.detailWindow.transform.localScale = Vector3.one;
		this.detailWindow.transform.localPosition = Vector3.zero;
		this.detailWindow.GetComponent<ResultBase>().Data = this.data;
		// Raises the window's depth above this object's highest depth so it draws in front.
		Util.AddDepth (this.detailWindow,Util.MaxDepth(this.gameObject));
	}
	public virtual void Clear(){
		foreach(FieldValueBase fieldValue in fields){
			fieldValue.Clear();
		}
	}

	public virtual object Data{
		get{
			return this.data;
		}
		set{
			data = value;
			foreach(FieldValueBase fieldValue in fields){
				fieldValue.Data = data;
			}
			foreach(ListFieldBase listField in lists){
				listField.Data = data;
			}
			//特殊处理逻辑记入定位到顶部
			if(this.GetComponentInChildren<UIScrollView>()!=null && this.GetComponentInChildren<UIScrollBar>()!=null){
				this.GetComponentInChildren<UIScrollBar>().value = 0;
				this.GetComponentInChildren<UIScrollBar>().ForceUpdate();
				this.GetComponentInChildren<UIScrollView>().OnScrollBar();
				this.GetComponentInChildren<UIScrollView>().UpdatePosition();
			}
		}
	}
}
