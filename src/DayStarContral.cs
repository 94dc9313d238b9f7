/*
 * Shows a day's score as up to three star sprites that fill one after another. Setting Day clears
 * the stars and then reads the star data if it is loaded. If it is not, it asks StudentInfoManager
 * to fetch it, with ShowDayStars named as the callback. ShowDayStars looks up the day's Id and
 * animates the stars only for a positive value.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class DayStarContral : GlobalBase
{
	public List<UISprite> starSpriteList;

	private Day day;

	public Day Day {
		get {
			return day;
		}
		set {
			day = value;
			
			SetZero ();
			
			StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager> ();
			
			if (getStudentInfoManager ().DayStarsInited ()) {
				ShowDayStars ();
			} else {
				
				getStudentInfoManager ().GetDayStarsRequest (gameObject, "ShowDayStars");
				
			}
			
			
		}
	}
	
	private void ShowDayStars ()
	{
		Hashtable hashTable = getStudentInfoManager ().DayStars;
		if (hashTable == null) {
			SetZero ();
			return;
		}
		
		if (hashTable.ContainsKey (day.Id)) {
			// The stored value must be a boxed float, or this cast throws.
			float value = (float)hashTable [day.Id];
			if (value > 0) {
				StartCoroutine (ShowStarsTo (value));
			} else {
				SetZero ();
				return;
			}
		} else {
			SetZero ();
		}
	}
	
	private IEnumerator ShowStarsTo (float to)
	{
		int childTo = 0;
		// Fill grows by at least 0.25 per frame, so each star fills within four frames.
		float speed = Time.fixedDeltaTime;
		if (speed < 0.25f) {
			speed = 0.25f;
		}
		// For example, a value of 0.45 gives two stars: star 0 fills to 1 and star 1 to
		// (0.45-0.3)/0.3 = 0.5; a value above 1 leaves childTo at 0, so no star fills.
		if (to <= 0.3f) {
			childTo = 1;
		} else if (to > 0.3f && to <= 0.6f) {
			childTo = 2;
		} else if (to > 0.6f && to <= 1f) {
			childTo = 3;
		}
		
		for (int i = 0; i < childTo; i++) {
			
			UISprite starSprite = starSpriteList [i];
			
			float childValueTo = 1;
			if (i == (childTo - 1)) {
				childValueTo = (to - 0.3f * i) / 0.3f;
			}
			while (starSprite.fillAmount < childValueTo) {
				
					starSprite.fillAmount += speed;
				yield return null;
			}
			
			// Snaps the star to its exact target, since the last step can overshoot it.
			starSprite.fillAmount = childValueTo;
			
		}
		
		yield return null;
	}
	
	private void SetZero ()
	{
		foreach (UISprite sprite in starSpriteList) {
			sprite.fillAmount = 0;
		}
		
		
		
	}

	void Start ()
	{
	}
	
	void Update ()
	{
		
	}
}
