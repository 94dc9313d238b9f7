/*
 * Sends user feedback. OnEnable clears the form. Submit validates it, copies it into a new
 * FeedBack and posts it with the student's sid under submitFeedback. SubmitCallBack shows the
 * server message as info on code "1" and as an error otherwise.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class feedBackContentContral : GlobalBase
{
		public FormBase form;
		public DataRequestBase dataRequestBase;

		void OnEnable ()
		{
				form.Clear ();
		}
		
		public void Submit ()
		{
				if (!form.Validation ()) {
						return;
				}
				
				FeedBack data = new FeedBack ();
				// The request is sent only if the form data copies into the FeedBack without
				// error.
				if (!form.InitFormPostData (data)) {
						return;
				}
				
				Hashtable getParams = new Hashtable ();
				getParams.Add ("method", "submitFeedback");
				getParams.Add ("callBack", "SubmitCallBack");
				getParams.Add ("sid", getStudentInfoManager ().Student.Sid);
				dataRequestBase.PostToServer<string> (gameObject, getParams, DataRequestBase.ServerType.API, true, data);
		}
		
		void SubmitCallBack (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				if (sm.Code.Equals ("1")) {
						ShowMessage (sm.Message);
				} else {
						ShowError (sm.Message);
				}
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
