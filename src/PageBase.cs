/*
 * Builds a row of numbered page toggles and marks the current one. ShowPage rebuilds the buttons
 * only when the total changes, then checks the toggle named after the page number. The new toggles
 * share a group number one higher than any toggle under the main camera, so they act as their own
 * radio set.
 */
using UnityEngine;

public class PageBase : MonoBehaviour {

	public GameObject pageItemPrefab;
	public UIGrid grid;

	public int totalPage;
	public int nowPage;

	public void ShowPage(int page,int total){
		if(total!=totalPage){
			this.totalPage = total;
			InitGrid();
		}
		this.nowPage = page;
		SetActivePage(page);
	}

	private void SetActivePage(int page){
		//只有在两页以上才显示分页控件
		if(totalPage > 1){
			foreach(Transform trans in grid.GetChildList()){
				// Example: page 3 selects the child named "3", since AddItem names each item by
				// its page index.
				if(trans.name.Equals(page.ToString())){
					trans.gameObject.GetComponent<UIToggle>().value = true;
					break;
				}
			}
		}
	}

	//清除表格原有的项目	
	private void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){
			GameObject.DestroyImmediate(child.gameObject);
		}
		
	}

	//组合项目 item组件
	private void AddItem(int index,int group){
		GameObject tmp = (GameObject)GameObject.Instantiate(this.pageItemPrefab);
		Util.initGameObjectTransform(tmp,grid.gameObject);
		Util.AddDepth(tmp, Util.MaxDepth(grid.gameObject));
		tmp.name = index.ToString();
		tmp.GetComponent<UIToggle>().group = group;
	}

	private int GetMaxGroup(){
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		int max = 0;
		UIToggle[] toggles = mainCamera.GetComponentsInChildren<UIToggle>(true);
		if(toggles!=null && toggles.Length>0){
			foreach(UIToggle toggle in toggles){
				if(toggle.group > max){
					max = toggle.group;
				}
			}
		}
		return max = max + 1;
	}

	//初始化当前表格内容
	private void InitGrid(){
		//首先移除所有的按钮
		RemoveGrid();
		int maxGroup = GetMaxGroup();
		//只有两页以上才生成页面
		if(totalPage > 1){
			// Pages are numbered from 1, matching the names SetActivePage looks for; with one page
			// or fewer, no buttons are made.
			for(int i=1;i<=totalPage;i++){
				AddItem(i,maxGroup);
			}
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
