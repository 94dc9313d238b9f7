/*
 * Shows the books from SZUtil.GetBookList in a grid each time the window is enabled, and saves the
 * chosen book into the student's config on the server. ShowList clears and rebuilds the grid,
 * points the form field at the new toggles, and sets the title and button sprites by whether a
 * junior book is already chosen. With no book chosen, it also hides the close button and
 * preselects the book with Id 2. SelectBook and ChangeBook both post saveStudentConfig and name
 * SubmitCallBack for the reply. On success the callback stores the returned config, refreshes the
 * enclosing lesson list, its selector buttons and any active dictionary window, then sends Close.
 */
using UnityEngine;
using System.Collections;

public class BookSelectWindowContral : GlobalBase {
	public UIGrid grid;
	public GameObject itemPrefab;

	public DataRequestBase dataRequestBase;
	public UISprite title;

	public GameObject closeButton;
	public GameObject tips;

	public ResultBase resultBase;

	public FormBase formBase;

	public UISprite submitButton;

	void OnEnable () {
		ShowList ();
	}

	/// <summary>
	/// Removes the grid.
	/// </summary>
	void RemoveGrid ()
	{
		// DestroyImmediate removes the children at once, so Reposition and the rebuild that
		// follows no longer see them; Destroy would leave them until the end of the frame.
		foreach (Transform item in grid.GetChildList()) {
			DestroyImmediate (item.gameObject);
		}
		grid.Reposition ();
	}
	
	/// <summary>
	/// Adds an item to the grid.
	/// </summary>
	void AddToGrid (Book data)
	{
		GameObject g = Instantiate (itemPrefab) as GameObject;
		
		Util.initGameObjectTransform (g, grid.gameObject);
		// The new item's depth is offset by the grid's current highest depth, so it draws above
		// the widgets already there.
		Util.AddDepth (g, Util.MaxDepth (grid.gameObject));
		g.GetComponent<BookItemContral> ().Data = data;
	}

	public void SelectBook(Book book){
		StudentConfig data = getStudentInfoManager ().StudentConfig;
		// The book Id is written into the config object held by the student info manager, and that
		// object is posted.
		data.JuniorBid = book.Id.ToString ();
		Hashtable param = new Hashtable ();
		
		param.Add ("method", "saveStudentConfig");
		param.Add ("callBack", "SubmitCallBack");
		
		dataRequestBase.PostToServer<StudentConfig> (gameObject, param, DataRequestBase.ServerType.API, true, data);
	}

	public void ChangeBook ()
	{
		// An unchanged form sends no request; it reports success and closes as if it had saved.
		if (!formBase.Changed()) {
			ShowMessage ("保存成功");
			
			gameObject.SendMessage ("Close", SendMessageOptions.DontRequireReceiver);
			return;
		}
		if (!formBase.Validation()) {
			return;
		}
		
		StudentConfig data = getStudentInfoManager ().StudentConfig;
		
		// InitFormPostData copies the form values into the config; a false result aborts without
		// posting.
		bool init = formBase.InitFormPostData(data);
		
		if (!init) {
			return;
		}
		
		Hashtable param = new Hashtable ();
		
		param.Add ("method", "saveStudentConfig");
		param.Add ("callBack", "SubmitCallBack");
		
		dataRequestBase.PostToServer<StudentConfig> (gameObject, param, DataRequestBase.ServerType.API, true, data);
		
	}


	void SubmitCallBack (Hashtable ret)
	{
		ServerMessage serverMessage = ret ["message"] as ServerMessage;
		// Code "1" means success; any other code shows the server's message and leaves the window
		// open.
		if (serverMessage.Code.Equals ("1")) {
			
			StudentConfig studentConfig = ret ["info"] as StudentConfig;
			getStudentInfoManager ().StudentConfig = studentConfig;

			GetComponentInParent<JuniorDayListWindowContral>().ChangeBook();
			
			// Passing true includes inactive selector buttons, so hidden ones also pick up the new
			// book.
			if (GetComponentInParent<JuniorDayListWindowContral>().GetComponentsInChildren<BookSelectButtonContral> (true) != null) {
				BookSelectButtonContral[] buttons = GetComponentInParent<JuniorDayListWindowContral>().GetComponentsInChildren<BookSelectButtonContral> (true);
				foreach (BookSelectButtonContral button in buttons) {
					
					button.ChangeBook();
				}
			}
			
			// Without the true flag, only an active dictionary window is found and refreshed.
			if (GetComponentInParent<JuniorDayListWindowContral>().GetComponentInChildren<JuniorDictWindowContral> () != null) {

					GetComponentInParent<JuniorDayListWindowContral>().GetComponentInChildren<JuniorDictWindowContral> ().ChangeBook();
			}
			
			ShowMessage ("保存成功");
			
			gameObject.SendMessage ("Close", SendMessageOptions.DontRequireReceiver);
		} else {
			ShowError (serverMessage.Message);
		}
	}

	/// <summary>
	/// Shows the list.
	/// </summary>
	void ShowList ()
	{
		RemoveGrid();

		foreach (Book data in SZUtil.GetBookList()) {
			AddToGrid(data);
		}
		// The field is initialised after the items exist, so the toggle list gathered next
		// includes every new item.
		grid.GetComponent<FieldBase> ().Init ();
		grid.GetComponent<FieldValueBase> ().valueToggles = grid.GetComponentsInChildren<UIToggle>(true);
		
		resultBase.Data = getStudentInfoManager().StudentConfig;
		
		// A null or empty JuniorBid means no book has been chosen yet, which puts the window in
		// first-time selection mode.
		if (getStudentInfoManager().StudentConfig.JuniorBid==null||getStudentInfoManager().StudentConfig.JuniorBid==string.Empty) {
			title.spriteName="选择书目";
			title.MakePixelPerfect();
			
			submitButton.spriteName="继续";
			submitButton.MakePixelPerfect();
			
			if (closeButton!=null) {
				closeButton.SetActive(false);
			}
			// This runs after the grid is filled, so the default toggle can be found among the new
			// items.
			SetDefaultBook();
			tips.SetActive(true);
			
		}else {
			title.spriteName="切换书目";
			title.MakePixelPerfect();
			
			submitButton.spriteName="切换";
			submitButton.MakePixelPerfect();
			
			if (closeButton!=null) {
				closeButton.SetActive(true);
			}
			tips.SetActive(false);
			
		}
		
		
	}

	/// <summary>
	/// Sets the default book.
	/// </summary>
	void SetDefaultBook() {
		foreach (	Transform item in grid.GetChildList()) {
			
			// Each item's Book Id is compared with 2, and the matching item's toggle is switched
			// on.
			if (item.GetComponent<BookItemContral> ().Data.Id==2) {
				item.GetComponent<UIToggle>().value=true;
				
			}
		}
		
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}



}
