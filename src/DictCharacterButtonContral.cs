/*
 * Drives one character button in a dictionary window. When given a DictCharacter, it picks a
 * background and a lock state from the student's study lists. When pressed, it checks study and
 * VIP rules before fetching and loading the character's resources. Normal mode reads the learning,
 * learned and reject lists plus the task day; junior mode reads the book's learned list and
 * today's junior task. Loading runs as a chain of coroutines that name their next step by method
 * name, from DownloadWithRet through a download step and a load step to SendDictWindowReady, which
 * hands the button back to dictWindow.
 */
using UnityEngine;
using System;
using System.Collections;

public class DictCharacterButtonContral : GlobalBase {
	public UISprite background;
	
	private DictCharacter dictCharacter;
	
	/// <summary>
	/// Server copy of the character, fetched in ShowCharacter while null and reused on later
	/// presses.
	/// </summary>
	private Character character;
	
	public UILabel label;
	public UILabel spellLabel;
	public ShowObject showObject;
	public ShowObject showUnStudyObject;
	public DataRequestBase dataRequestBase;
	public DownLoadBase downloadBase;
	/// <summary>
	/// Set by the DictCharacter setter; true means the character is not open to study, and
	/// ShowCharacter reads it.
	/// </summary>
	public bool isLock = false;
	public GameObject lockObj;
	
	public DictWindowContral dictWindow;

	public string bid;
	
	public enum DictType
	{
		normal,junior
	}

	public DictType dictType;
	
	public DictCharacter DictCharacter {
		get {
			return dictCharacter;
		}
		// In normal mode the checks run in order: learning, learned, rejected, then a task day of
		// 150 or later counts as learned; anything else is locked. Int32.Parse throws if DayId is
		// not an integer string.
		set {
			dictCharacter = value;
			label.text = dictCharacter.Source;
			if (spellLabel != null) {
				spellLabel.text = dictCharacter.Spell;
			}
			
			if(dictType==DictType.normal)
			{
				if (getStudentInfoManager ().learningList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
					
					background.spriteName = "常用字字典在学背景";
					isLock = false;
				
				} else if (getStudentInfoManager ().learnedList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
					
					background.spriteName = "常用字字典已学背景";
					isLock = false;
				} else if (getStudentInfoManager ().rejectList.Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
					background.spriteName = "常用字字典不学背景";
					isLock = true;
				
				} else if (Int32.Parse (getStudentInfoManager ().StudyTask.DayId) >= 150) {
					
					background.spriteName = "常用字字典已学背景";
					isLock = false;
				} else {
					background.spriteName = "常用字字典未学背景";
					isLock = true;
				}
			}else if(dictType==DictType.junior)
			{
				// A junior character counts as learned if the book's learned list holds it.
				// Otherwise its lesson's Sort, as text, is matched against today's task: lesson
				// Sort 3 with TodayLearned "3" gives learning for TodayState "0" and learned for
				// "1". A missing lesson yields null on the right side and falls through to locked.
				if (getStudentInfoManager ().GetBookAmountByBookId (bid) != null && getStudentInfoManager ().GetBookAmountByBookId (bid).Find (delegate(string id) { return id.Equals (dictCharacter.Id); }) != null) {
					background.spriteName = "小学生字表-已学";
					isLock = false;
				} else if (getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned == getDBManager().FindBookLessonByKey(dictCharacter.Lid)?.Sort.ToString()&&getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayState == "0")
				{
					background.spriteName = "小学生字表-在学";
					isLock = false;
				} else if (getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned == getDBManager().FindBookLessonByKey(dictCharacter.Lid)?.Sort.ToString()&&getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayState == "1")
				{
					background.spriteName = "小学生字表-已学";
					isLock = false;
				}else
				{
					background.spriteName = "小学生字表-未学";
					isLock = true;
				}
			}
			
			// For non-VIP students, lockObj marks characters that are open to study but VIP-only:
			// normal characters with Sort above 20, and junior characters whose lesson is missing
			// or has Sort above 2. Locked characters hide it.
			if (!getStudentInfoManager ().IsVIPWithOutLog) {
				if(dictType==DictType.normal)
				{
					if(dictCharacter.Sort>20)
					{
						if(!isLock)
						{
							lockObj.SetActive(true);
						}else
						{
							lockObj.SetActive(false);
						}	
					}else
					{
						lockObj.SetActive(false);
					}
						
				}else if(dictType==DictType.junior)
				{
					if(!isLock)
					{
						BookLesson bl = getDBManager().FindBookLessonByKey(dictCharacter.Lid);
						if(bl == null)
						{
							lockObj.SetActive(true);
							// Leaves the setter early; nothing else follows the lock check.
							return ;
						}
						if(bl.Sort>2)
						{
							lockObj.SetActive(true);
						}else
						{
							lockObj.SetActive(false);
						}
					}else
					{
						lockObj.SetActive(false);
					}
				}
								
			}
			else
			{
				lockObj.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// The gates run in order, and each one shows a single prompt and returns: not yet studied;
	/// VIP-only content for non-VIP students; a locked character while DayId is below 150 (rejected
	/// ones get the VIP prompt for non-VIP students); and any unlocked normal character from day
	/// 150 on for non-VIP students. Only past all gates is the button registered with dictWindow
	/// and the character fetched, or its resources downloaded if it is already cached.
	/// </summary>
	public void ShowCharacter ()
	{
		if(dictType == DictType.normal)
		{	if (Int32.Parse (getStudentInfoManager ().StudyTask.DayId) < 150) {
				if (getStudentInfoManager ().learningList.Find (delegate(string id) {
					return id.Equals (dictCharacter.Id);
				}) != null) {
			
				} else if (getStudentInfoManager ().learnedList.Find (delegate(string id) {
					return id.Equals (dictCharacter.Id);
				}) != null) {
			
				} else {
					showUnStudyObject.ShowNoRet ();
					return;
				}	
			}	
		}else if(dictType == DictType.junior)
		{
			
			if(getStudentInfoManager().GetBookAmountByBookId(bid) != null && getStudentInfoManager().GetBookAmountByBookId(bid).Find(delegate(string id) { return id.Equals (dictCharacter.Id);}) != null)
			{
					
			}else if(getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned == getDBManager().FindBookLessonByKey(dictCharacter.Lid)?.Sort.ToString()&&getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayState == "0")
			{
		
			}else if(getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayLearned == getDBManager().FindBookLessonByKey(dictCharacter.Lid)?.Sort.ToString()&&getStudentInfoManager().GetJuniorTaskByBookId(bid).TodayState == "1")
			{
				
			}else
			{
				showUnStudyObject.ShowNoRet();
				return ;
			}
		}

		
		
		if (!getStudentInfoManager ().IsVIPWithOutLog) {
			if(dictType == DictType.normal)
			{
				if(dictCharacter.Sort>20)
				{
					dictWindow.showVIPOnly.ShowNoRet();
					return ;
				}
			}else if(dictType == DictType.junior)
			{
				
				BookLesson bl = getDBManager().FindBookLessonByKey(dictCharacter.Lid);
				if(bl == null)
				{
					dictWindow.showVIPOnly.ShowNoRet();
					return ;
				}
				if(bl.Sort>2)
				{
					dictWindow.showVIPOnly.ShowNoRet();
					return ;
				}
			}
		}
		
		if (isLock &&Int32.Parse (getStudentInfoManager ().StudyTask.DayId) < 150) {
			if(background.spriteName == "常用字字典不学背景"&&!getStudentInfoManager ().IsVIPWithOutLog)
			{
				dictWindow.showVIPOnly.ShowNoRet();
			}else
			{
				showUnStudyObject.ShowNoRet ();	
			}
			return;
		}



		if (dictType == DictType.normal && !isLock && Int32.Parse (getStudentInfoManager ().StudyTask.DayId) >= 150 && !getStudentInfoManager ().IsVIPWithOutLog) {
			dictWindow.showVIPOnly.ShowNoRet();
			return;
		}

		AddToPrepare ();
		
		if (character == null) {
			Hashtable parament = new Hashtable ();
			parament.Add ("method", "getCharacter");
			parament.Add ("callBack", "DownloadWithRet");
			parament.Add ("cid", dictCharacter.Id);
			// The reply goes to DownloadWithRet on this gameObject, named by the callBack entry.
			dataRequestBase.PostToServer<Character> (gameObject, parament, DataRequestBase.ServerType.API, false);
		} else {
			DownloadCharacterAll ();
		}
		
		
	}
	
	/// <summary>
	/// On code "1" the character is cached. Non-VIP students (checked through IsVIP) get only the
	/// voice for characters with Sort above 20, and everyone else gets the full download. Any other
	/// code shows the server message.
	/// </summary>
	void DownloadWithRet(Hashtable ret)
	{
			ServerMessage message = ret["message"] as ServerMessage;
			if(message.Code.Equals("1"))
			{
				character = ret["info"] as Character;
	
				if(!getStudentInfoManager().IsVIP && dictCharacter.Sort>20)
				{
					DownloadCharacterVoiceAll();
				}else
				{
					DownloadCharacterAll ();
				}			
				
			}else
			{
				ShowError(message.Message);
			}
	}
	
	void DownloadCharacterVoiceAll ()
	{
		// The voice download continues in LoadCharacterVoice, which loads the card view and then
		// reports ready.
		StartCoroutine(downloadBase.DownloadCharacterVoiceAllCoroutine(character, gameObject, "LoadCharacterVoice", false));
	}
	
	void LoadCharacterVoice()
	{
		StartCoroutine(downloadBase.LoadCharacterInCardCoroutine (character, gameObject, "SendDictWindowReady"));
	}
	
	
	/// <summary>
	/// Normal mode downloads everything for the character, while junior mode downloads only its
	/// structure; both continue in LoadCharacter with the matching load coroutine.
	/// </summary>
	void DownloadCharacterAll ()
	{
		if (dictType == DictType.normal) {
			StartCoroutine (downloadBase.DownloadCharacterAllCoroutine (character, gameObject, "LoadCharacter", false));
		} else {
			StartCoroutine (downloadBase.DownloadCharacterStructureCoroutine (character, gameObject, "LoadCharacter", false));
		}
	}
	
	void LoadCharacter()
	{
		if (dictType == DictType.normal) {
			StartCoroutine (downloadBase.LoadCharacterAllCoroutine (character, gameObject, "SendDictWindowReady"));
		} else {
			StartCoroutine (downloadBase.LoadCharacterInStructureCoroutine (character, gameObject, "SendDictWindowReady"));
		}
	}
	
	void AddToPrepare()
	{
		// Registers this button with dictWindow before any fetch starts; SendDictWindowReady
		// reports the same gameObject once loading ends.
		dictWindow.AddToPrepareList(gameObject);
	}
	
	void SendDictWindowReady()
	{
		dictWindow.ShowLastCharacter(gameObject);
	}
	
	/// <summary>
	/// dictCharacter is assigned before Character because the window's Character setter copies
	/// dictCharacter to its content buttons.
	/// </summary>
	public void OpenDictCharacterContentWindow()
	{
		GameObject go = showObject.Show();
		go.GetComponent<DictCharacterContentWindowContral>().dictCharacter = dictCharacter;
		go.GetComponent<DictCharacterContentWindowContral>().Character = character;
		
	}
	
	#region Unity Interface
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	#endregion
}
