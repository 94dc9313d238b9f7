/*
 * Supplies overridable play, reset and finish hooks for an animation group, all empty by default.
 * OnEnable reruns Init on every enable. AnimFinish reports completion by sending the configured
 * method name to the target object.
 */
using UnityEngine;

public class GameAnimContralBase : MonoBehaviour {

	public GameObject target;// 游戏完成后通知对象
	public string method;//游戏完成后通知对象执行的方法

	public bool hasInteractive;

	public int animNum;

	public int finishCount;

    public virtual void InitAnimNum(int value)
    {
        
    }


	public virtual void OnEnable()
	{
		Init();
	}

	public virtual void Init()
	{
	}
	
	public virtual void Reset()
	{
	}

	public virtual void PlayAnimRandom()
	{
	}


    public virtual void PlayAnim2RandomNum()
    {
    }

    public virtual void PlayAnim2Rest()
    {
    }

	public virtual void PlayNext()
	{
	}

	public virtual void PlayRest()
	{
	}

	public virtual void PlayTogether()
	{
	}

	public virtual void PlayAll()
	{
	}

	public virtual void ShowInteractive()
	{
	}

	public virtual void Finish()
	{
	}

	public virtual void AnimFinish()
	{
        // Skips the notification when no target or an empty method name is set; the receiver need
        // not implement the method.
        if(target != null && method != string.Empty)
        {
            target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
	}
}
