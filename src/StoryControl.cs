/*
 * Plays a sequence of story pages one after another and then loads the main scene. NowPage shows
 * and plays one page while hiding the others; each page calls PageFinish when its voice ends, and
 * after a one-second wait this either advances to the next page or, after the last, starts the
 * asynchronous scene load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryControl : GlobalBase {
	
	public List<GameObject> storyPages;
	public UILabel totalLabel;
	public UILabel pageLabel;
	public int nowPage=-1;

	public int NowPage{
		get{
			return nowPage;
		}set{
			nowPage=value;
			// The label is one-based, so index 0 shows as 1.
			pageLabel.text=(nowPage+1).ToString();
			// An index past the end updates the label but leaves every page as it was.
			if(nowPage<storyPages.Count){
				for(int i=0;i<storyPages.Count;i++){
					if(i==nowPage){
						storyPages[nowPage].SetActive(true);
						storyPages[nowPage].GetComponent<StoryPage>().PlayPage();
					}else{
						storyPages[i].GetComponent<StoryPage>().PageHide();
					}
				}
			}

        }
    }

	public void PageFinish()
	{
		// Restarting cancels any pending wait, so repeated calls restart the one-second delay.
		StopAllCoroutines();
		StartCoroutine("PlayNextPage");
	}

	private IEnumerator PlayNextPage()
	{
		if(nowPage+1<storyPages.Count)
		{
			yield return new WaitForSeconds(1);
			NowPage++;
		}
		else
		{
			yield return new WaitForSeconds(1);
			LoadMainScence();
		}
	}

	public void LoadMainScence()
	{
		// Stops a pending page advance before the scene load begins.
		StopAllCoroutines();
		StartCoroutine(getScenesManager().loadSceneAsync(GlobalStaticParameter.SCENE_MAIN,true));
	}

	void Start () {
	}
	void OnEnable()
	{
		if(storyPages==null||storyPages.Count==0)
		{
			storyPages=new List<GameObject>();
			// Passing true includes inactive children; the list is filled only when it is empty.
			StoryPage[] pages=GetComponentsInChildren<StoryPage>(true);
			foreach(StoryPage item in pages)
			{
				storyPages.Add(item.gameObject);
			}
			totalLabel.text=storyPages.Count.ToString();
		}
		NowPage=0;
	}

	void Update () {
	
	}
}
