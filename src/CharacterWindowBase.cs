/*
 * Base for windows bound to a Character, where subclasses override PlayAnimCoroutine. PlayAnim
 * stops every running coroutine on this component before starting it by name, so only one runs.
 */
using UnityEngine;
using System.Collections;

public class CharacterWindowBase : GlobalBase {	
	
	protected Character character;
		
	public virtual Character Character {
		get {
			return this.character;
		}

		set {
			character = value;
		}
	}


	public virtual void OnEnable(){

	}
	
	public virtual void OnDestroy(){

	}


	public virtual void PlayAnim(){
		this.StopAllCoroutines ();
		this.StartCoroutine ("PlayAnimCoroutine");
	}

	public virtual IEnumerator PlayAnimCoroutine(){
		yield return null;
	}

	public virtual void StopAnim(){
		this.StopAllCoroutines ();
	}
}
