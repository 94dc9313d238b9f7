using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps AnimationInterface components sorted by ascending sort and plays them whole, first entry
/// only, or by flag.
/// </summary>
public class AnimationInterfaceQueueContral : MonoBehaviour {

	public List<AnimationInterface> animationQueue;
	void Start(){
		// An unset or empty inspector list is filled from this object and its active children,
		// this object's own component included.
		if(animationQueue == null || animationQueue.Count == 0){
			animationQueue = new List<AnimationInterface>();
			AnimationInterface[] animList = GetComponentsInChildren<AnimationInterface>();
			foreach(AnimationInterface anim in animList){
				animationQueue.Add(anim);
			}
		}
		// Sorting happens both for an inspector-filled list and for a gathered one.
		animationQueue = sortObjects(animationQueue);
	}
	/// <summary>
	/// 把动画的队列里面的元素进行排序
	/// </summary>
	/// <returns>返回排序好的动画队列</returns>
	/// <param name="objects">需要排序的动画队列</param>
	List<AnimationInterface> sortObjects(List<AnimationInterface> objects){
		// Bubble sort in place that returns the same list. It is stable, so entries with equal
		// sort keep their list order. For example, sort values 2,0,1 become 0,1,2.
		for(int i=0;i<objects.Count;i++){
			for(int j=0;j<objects.Count-i-1;j++){
				if(objects[j].sort.CompareTo(objects[j+1].sort)>0){
					AnimationInterface temp = objects[j];
					objects[j] = objects[j+1];
					objects[j+1] = temp;
				}
			}
		}
		return objects;
	}



	/// <summary>
	/// 播放所有的动画
	/// </summary>
	public void PlayAllAnim(){
		if(animationQueue != null && animationQueue.Count>0){
			foreach(AnimationInterface anim in animationQueue){
				// Each anim's own callback is passed back in, so it survives the clear inside Play
				// as long as both target and method are set.
				Play(anim,anim.finishCallTarget,anim.finishCallMethod);
			}
		}
	}
	/// <summary>
	/// 播放动画队列中的第一个动画
	/// </summary>
	public void PlayAnim(){
		if(animationQueue != null && animationQueue.Count>0){
			// Plays only the lowest-sort entry and clears its finish callback.
			Play(animationQueue[0]);
		}
	}
	/// <summary>
	/// 播放动画队列中的第一个动画
	/// </summary>
	/// <param name="finishCallTarget">动画结束时需要执行的对象</param>
	/// <param name="finishCallMethod">动画结束时执行的方法</param>
	public void PlayAnim(GameObject finishCallTarget,string finishCallMethod){
		if(animationQueue != null && animationQueue.Count>0){
			Play (animationQueue[0],finishCallTarget,finishCallMethod);
		}
	}

	/// <summary>
	/// 动画的播放
	/// </summary>
	/// <param name="anim">要播放的动画的类</param>
	void Play(AnimationInterface anim)
	{
		// Clears any callback left by an earlier call so that it does not fire again.
		anim.finishCallTarget = null;
		anim.finishCallMethod = string.Empty;
		anim.PlayAnim();
	}
	/// <summary>
	/// 动画的播放
	/// </summary>
	/// <param name="anim">要播放的动画的类</param>
	/// <param name="finishCallTarget">动画结束之后要执行方法的对象</param>
	/// <param name="finishCallMethod">动画结束之后要执行的方法</param>
	void Play(AnimationInterface anim,GameObject finishCallTarget,string finishCallMethod)
	{
		anim.finishCallTarget = null;
		anim.finishCallMethod = string.Empty;
		// A callback is stored only when both target and method are given. Otherwise the animation
		// finishes without notifying anyone.
		if(finishCallTarget != null && finishCallMethod != string.Empty){
			anim.finishCallTarget = finishCallTarget;
			anim.finishCallMethod = finishCallMethod;
		}
		anim.PlayAnim();
	}
	/// <summary>
	/// 动画的播放
	/// </summary>
	/// <param name="anim">要播放的类</param>
	/// <param name="time">动画播放的时间</param>
	void Play(AnimationInterface anim,float time)
	{
		// The new time is written to the component and stays for later plays.
		anim.animationTime = time;
		Play(anim);
	}
	/// <summary>
	/// 动画的播放
	/// </summary>
	/// <param name="anim">要播放的动画类</param>
	/// <param name="time">动画播放的时间</param>
	/// <param name="finishCallTarget">动画播放结束之后需要执行方法的对象</param>
	/// <param name="finishCallMethod">动画结束之后要执行的方法</param>
	void Play(AnimationInterface anim,float time,GameObject finishCallTarget,string finishCallMethod)
	{
		anim.animationTime = time;
		Play(anim, finishCallTarget, finishCallMethod);
	}
	/// <summary>
	/// 根据动画的标记播放动画列表中的动画
	/// </summary>
	/// <param name="flag">动画的标记</param>
	/// <param name="time">动画播放时间</param>
	public void PlayAnimByFlag(string flag,float time){
		// Every entry whose flag matches exactly, case-sensitive, starts in queue order in the
		// same frame. Entries with a null flag never match.
		foreach(AnimationInterface anim in animationQueue){
			if(anim.flag != null && anim.flag.Equals(flag)){
				Play (anim,time);
			}
		}
	}
	/// <summary>
	/// 根据动画的标记播放动画列表中的动画
	/// </summary>
	/// <param name="flag">动画的标记</param>
	/// <param name="time">动画播放的时间</param>
	/// <param name="finishCallTarget">动画播放结束之后需要执行方法的对象</param>
	/// <param name="finishCallMethod">动画播放结束之后要执行的方法</param>
	public void PlayAnimByFlag(string flag,float time,GameObject finishCallTarget,string finishCallMethod){
		foreach(AnimationInterface anim in animationQueue){
			if(anim.flag != null && anim.flag.Equals(flag)){
				// Each matching entry gets the same callback, so it fires once per match.
				Play (anim,time,finishCallTarget,finishCallMethod);
			}
		}
	}
	/// <summary>
	/// 根据动画的标记来播放动画
	/// </summary>
	/// <param name="flag">动画的标记</param>
	public void PlayAnimByFlag(string flag){
		foreach(AnimationInterface anim in animationQueue){
			if(anim.flag != null && anim.flag.Equals(flag)){
				Play (anim);
			}
		}
	}
	/// <summary>
	/// 根据动画的标记来播放动画
	/// </summary>
	/// <param name="flag">动画的标记</param>
	/// <param name="finishCallTarget">动画播放结束之后需要执行方法的对象</param>
	/// <param name="finishCallMethod">动画结束之后要执行的方法</param>
	public void PlayAnimByFlag(string flag,GameObject finishCallTarget,string finishCallMethod){
		foreach(AnimationInterface anim in animationQueue){
			if(anim.flag != null && anim.flag.Equals(flag)){
				Play (anim,finishCallTarget,finishCallMethod);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
