/*
 * Pressing Escape opens a confirmation window, and confirming it quits the application.
 */
using UnityEngine;

public class QuitContral : MonoBehaviour {
	
	public GameObject confirmWindow;//弹出确认窗口
	
	public void Quit()
	{
		// While the field still holds a window, further calls do nothing, so only one window is
		// open at a time.
		if (confirmWindow != null) {
			return;
		}
		confirmWindow = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Windows/ConfirmWindow"));
		confirmWindow.transform.parent = GameObject.FindGameObjectWithTag("MainCamera").transform;
		confirmWindow.transform.localScale=Vector3.one;
		confirmWindow.transform.localPosition = Vector3.zero;
		// The window will call ConfirmQuit by name on this object when the user confirms.
		confirmWindow.GetComponent<ConfirmWindow>().target = gameObject;
		confirmWindow.GetComponent<ConfirmWindow>().confirmFunction = "ConfirmQuit";
		confirmWindow.GetComponent<ConfirmWindow>().message = "确认退出吗？";
		// Raises the window's depth above everything under the camera.
		Util.AddDepth (confirmWindow, Util.MaxDepth(GameObject.FindGameObjectWithTag("MainCamera")));
	}
	
	//退出程序
	public void ConfirmQuit()
	{
		Debug.Log (123);
		Application.Quit();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Quit();
		}
	}
}
