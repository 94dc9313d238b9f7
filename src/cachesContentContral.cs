/*
 * Offers cache actions. DownWeek and DownMonth open the download popup with DownNum set to 7 or
 * 30. ClearDown recursively deletes the AssetBundle folder under the resource save path, removes
 * all download log entries and shows a one-second message.
 */
using UnityEngine;

public class cachesContentContral : GlobalBase
{
		public ShowObject showObject;

		public void DownWeek ()
		{
				DownDay (7);
		}

		public void DownMonth ()
		{
				DownDay (30);
		}

		public void ClearDown ()
		{
				string savePath = System.IO.Path.Combine (Util.GetResourceSavePath (), "AssetBundle");
				if (System.IO.Directory.Exists (savePath)) {
						System.IO.Directory.Delete (savePath, true);
				}
				getDBManager ().DeleteAllDownLog ();
				getMessageCenter ().ShowMessage (1.0f, "缓存已清除");
		}

		void DownDay (int num)
		{
				GameObject popup = showObject.Show ();
				popup.GetComponent<DownloadCachesWindowContral> ().DownNum = num;
		}

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
