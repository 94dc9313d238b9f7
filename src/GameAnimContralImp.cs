/*
 * Plays a list of item controllers in several orders: one at a time, chained in sequence, all at
 * once, a random one, or a random subset followed by the rest. Ordering works by setting each
 * item's receiver object and message name, so an item's end either starts the next item's PlayAnim
 * or calls AnimFinish here. Item finish delegates feed Finish, which counts completions. nowIndex
 * is the position reached by PlayNext and PlayRest; Reset sets it to -1 and rewinds every item.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameAnimContralImp : GameAnimContralBase
{

	public List<GameAnimItemControl> animList;
	public GameObject animItem;
    public UIGrid grid;

	public int nowIndex = -1;

    public int randomInt;

    public int randomPlayCount;

    /// <summary>
    /// Rebuilds the grid with value prefab copies, then collects every item control among the
    /// children, inactive ones included, and routes their finishes to Finish. animNum ends as the
    /// real count found, not value.
    /// </summary>
    public override void InitAnimNum(int value)
    {
        animNum = value;
        RemoveGrid();
        for (int i = 0; i < animNum; i++)
        {
            AddAnimItem();
        }
        animList = new List<GameAnimItemControl>();
        GameAnimItemControl[] lists = GetComponentsInChildren<GameAnimItemControl>(true);
        foreach (GameAnimItemControl ins in lists)
        {
            ins.finishCall = new EventDelegate(this, "Finish");
            ins.SetColiderDisable();
            animList.Add(ins);
        }
        animNum = animList.Count;
        Reset();
    }

    private void RemoveGrid()
    {
        // DestroyImmediate removes the old children at once, so the child lookup that follows does
        // not collect them along with the new items.
        foreach (Transform child in grid.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
    }

    private void AddAnimItem()
    {
        GameObject tempObj = (GameObject)GameObject.Instantiate(animItem);
        Util.initGameObjectTransform(tempObj, grid.gameObject);
        Util.AddDepth(tempObj, Util.MaxDepth(grid.gameObject));
        grid.Reposition();
    }

    public override void Init()
    {
        base.Init();
        // Gathers items only when none are known, so a list built by InitAnimNum survives
        // re-enabling.
        if (animList == null || animList.Count == 0)
        {
            animList = new List<GameAnimItemControl>();
            GameAnimItemControl[] lists = GetComponentsInChildren<GameAnimItemControl>(true);
            foreach (GameAnimItemControl ins in lists)
            {
                animList.Add(ins);
            }
            animNum = animList.Count;
            Reset();
        }
    }

	public override void Reset ()
	{
		base.Reset ();
		nowIndex = -1;
		if(animList != null)
		{
			foreach(GameAnimItemControl ins in animList)
			{
				ins.ResetToStart();
			}
		}
	}

    public override void PlayAnim2RandomNum()
    {
        // After shuffling, the first randomInt items play their second animation, with randomInt
        // from 1 to animNum - 1 because the upper bound is exclusive; for example, 5 items give 1
        // to 4.
        randomInt = Random.Range(1, animNum);
        animList = Util.randomList<GameAnimItemControl>(animList);
        randomPlayCount = 0;
        for (int i = 0; i < randomInt; i++)
        {
            animList[i].eventReciver = gameObject;
            animList[i].callWhenFinish = "RandomPlayFinish";
            animList[i].finishCall = new EventDelegate(this, "Finish");
            animList[i].PlayAnimIndex(1);
        }
        finishCount = 0;
    }

    public void RandomPlayFinish()
    {
        randomPlayCount++;
        if (randomPlayCount == randomInt)
        {
            PlayAnim2Rest();
        }
    }

    public override void PlayAnim2Rest()
    {
        // Clearing the message stops these items from calling RandomPlayFinish; only their finish
        // delegate reports back.
        for (int i = randomInt; i < animList.Count; i++)
        {
            animList[i].finishCall = new EventDelegate(this, "Finish");
            animList[i].eventReciver = null;
            animList[i].callWhenFinish = string.Empty;
            animList[i].PlayAnimIndex(1);
        }
    }


	public override void PlayNext ()
	{
		base.PlayNext ();
		if(animList == null || animList.Count == 0)
		{
			return;
		}
		// Wraps around: after the last item, Reset rewinds everything and nowIndex returns to -1,
		// so the first item plays next.
		if(nowIndex + 1 >= animList.Count)
		{
			Reset();
		}
		nowIndex++;
		if(nowIndex < animList.Count - 1)
		{
			animList[nowIndex].finishCall = new EventDelegate(this, "AnimFinish");
		}
		else if(nowIndex == animList.Count - 1)
		{
			animList[nowIndex].finishCall = null;
		}
		animList[nowIndex].PlayAnim();
	}

	public override void PlayAnimRandom ()
	{
		base.PlayNext ();
		if(animList == null || animList.Count == 0)
		{
			return;
		}
		int randomIndex = Random.Range(0, animList.Count);
		animList[randomIndex].eventReciver = gameObject;
		animList[randomIndex].callWhenFinish = "AnimFinish";
		animList[randomIndex].PlayAnim();
	}

	public override void PlayRest ()
	{
		base.PlayRest ();
		if(animList == null || animList.Count == 0)
		{
			return;
		}
		// With nothing left to play, completion is reported at once; otherwise the remaining items
		// are chained so each one's end starts the next.
		if(nowIndex + 1 >= animList.Count)
		{
			AnimFinish();
		}
		else
		{
			nowIndex++;
			for(int i = nowIndex ; i < animList.Count - 1 ; i++)
			{
				animList[i].eventReciver = animList[i + 1].gameObject;
				animList[i].callWhenFinish = "PlayAnim";
			}
			animList[animList.Count - 1].eventReciver = gameObject;
			animList[animList.Count - 1].callWhenFinish = "AnimFinish";
			animList[nowIndex].PlayAnim();
		}
	}

	public override void PlayTogether ()
	{
		base.PlayTogether ();
		if(animList == null || animList.Count == 0)
		{
			return;
		}
		Reset();
		animList[0].eventReciver = gameObject;
		animList[0].callWhenFinish = "AnimFinish";
		for(int i = 0 ; i < animList.Count ; i++)
		{
			animList[i].PlayAnim();
		}
	}

	public override void PlayAll ()
	{
		base.PlayAll ();
		if(animList == null || animList.Count == 0)
		{
			return;
		}
		Reset();
		// With 3 items: 0 starts 1, 1 starts 2, and 2 calls AnimFinish here; only item 0 is
		// started directly.
		for(int i = 0 ; i < animList.Count - 1 ; i++)
		{
			animList[i].eventReciver = animList[i + 1].gameObject;
			animList[i].callWhenFinish = "PlayAnim";
		}
		animList[animList.Count - 1].eventReciver = gameObject;
		animList[animList.Count - 1].callWhenFinish = "AnimFinish";
		animList[0].PlayAnim();
	}

	public override void ShowInteractive ()
	{
		base.ShowInteractive ();
		if(!hasInteractive)
		{
			AnimFinish();
		}
	}

	public override void Finish ()
	{
		base.Finish ();
		// Counts item finishes; reaching the list size triggers the base notification.
		finishCount ++;
		if(finishCount >= animList.Count)
		{
			base.AnimFinish();
		}
	}

	public override void AnimFinish ()
	{
		base.AnimFinish ();
	}
}
