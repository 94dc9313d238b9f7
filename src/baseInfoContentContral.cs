/*
 * Edits the student's basic profile. InitData binds the current Student to resultBase on Awake,
 * OnEnable and Start. Submit posts changed, valid form data as a new Student carrying the current
 * Sid. On success, the Student in the reply replaces the stored one and the form's saved values
 * are reset.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;

public class baseInfoContentContral : GlobalBase
{
		public ResultBase resultBase;
		public FormBase form;
		public DataRequestBase dataRequestBase;

		void OnEnable ()
		{
				InitData ();
		}

		void Awake ()
		{
				InitData ();
		}

		void InitData ()
		{
				resultBase.Data = getStudentInfoManager ().Student;
		}

		public void Submit ()
		{
				// An unchanged form reports success without a request.
				if (!form.Changed ()) {
						ShowMessage ("保存成功");
						return;
				} 

				if (!form.Validation ()) {
						return;
				}

				// The new Student gets only the Sid here; its other fields come from the form.
				Student data = new Student ();
				data.Sid = getStudentInfoManager ().Student.Sid;
				if (!form.InitFormPostData (data)) {
						return;
				}

				Hashtable getParams = new Hashtable ();
				getParams.Add ("method", "saveStudent");
				getParams.Add ("callBack", "SubmitCallBack");
				dataRequestBase.PostToServer<Student> (gameObject, getParams, DataRequestBase.ServerType.API, true, data);
		}

		void SubmitCallBack (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				if (sm.Code.Equals ("1")) {
						Student data = ret ["info"] as Student;
						getStudentInfoManager ().Student = data;
						ShowMessage (sm.Message);
						form.ResetOldValue ();
				} else {
						ShowError (sm.Message);
				}
		}

		void Start ()
		{
				InitData ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
