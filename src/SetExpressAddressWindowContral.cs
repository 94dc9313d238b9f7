/*
 * Edits the student's default shipping address and, when opened from the store, places an order
 * with it. InitData requests the default address on enable and on start; its callback binds the
 * address to resultBase and resets the form's saved values. FromStore decides what the submit
 * button does: Submit updates the address alone, while SubmitWithSaveOrder saves an order with
 * productShow and the address and hands the returned order number to paySelect. Both submit paths
 * validate the form and copy its fields into expressAddress before posting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public class SetExpressAddressWindowContral : GlobalBase
{
		public ResultBase resultBase;
		public FormBase form;
		public DataRequestBase dataRequestBase;
		public bool fromStore;
		public UIButton submitButton;
		public string paySource;
		public GameObject tips;
		public PaySelectWindowContral paySelect;
		private ExpressAddress expressAddress;
		public ExpressAddress ExpressAddress {
				get {
						return expressAddress;
				}
				set {
						// Assigning the address binds it to resultBase, which feeds the form
						// fields.
						expressAddress = value;
						resultBase.Data = expressAddress;
				}
		}

		private ProductShow productShow;

		public ProductShow ProductShow {
				get {
						return productShow;
				}
				set {
						productShow = value;
				}
		}

		public bool FromStore {
				get {
						return fromStore;
				}
				set {
						fromStore = value;
						EventDelegate eventDelegate = null;
						// The whole onClick list is replaced, so only one handler stays bound
						// however often FromStore changes; the tips object is shown only in store
						// mode.
						if (fromStore) {
								eventDelegate = new EventDelegate (this, "SubmitWithSaveOrder");
								//设置提示消息
								tips.SetActive (true);
						} else {
								eventDelegate = new EventDelegate (this, "Submit");
								tips.SetActive (false);
						}
						submitButton.onClick = new List<EventDelegate> ();
						submitButton.onClick.Add (eventDelegate);
				}
		}

		// Use this for initialization
		void OnEnable ()
		{
				InitData ();
		}

		void Awake ()
		{
		}
	
		void InitData ()
		{
				Hashtable getParams = new Hashtable ();
				getParams.Add ("method", "getDefaultExpressAddress");
				getParams.Add ("callBack", "InitDataCallBack");
				getParams.Add ("sid", getStudentInfoManager ().Student.Sid);
				dataRequestBase.PostToServer<ExpressAddress> (gameObject, getParams, DataRequestBase.ServerType.API, true, null);
		}

		void InitDataCallBack (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				// As in each callback here, only code "1" counts as success; any other code shows
				// sm.Message as an error.
				if (sm.Code.Equals ("1")) {
						ExpressAddress data = ret ["info"] as ExpressAddress;
			
						ExpressAddress = data;
						// Resetting the saved values after a load makes Changed() compare later
						// edits against the loaded address.
						form.ResetOldValue ();
				} else {
						ShowError (sm.Message);
				}
		}

		public void Submit ()
		{
				// An unchanged form reports success without sending a request.
				if (!form.Changed ()) {
						ShowMessage ("保存成功");
						return;
				} 

				if (!form.Validation ()) {
						return;
				}

				// InitFormPostData writes the form into expressAddress, which is then passed as
				// the posted data.
				if (!form.InitFormPostData (expressAddress)) {
						return;
				}

				Hashtable getParams = new Hashtable ();
				getParams.Add ("method", "updateExpressAddress");
				getParams.Add ("callBack", "SubmitCallBack");
				dataRequestBase.PostToServer<string> (gameObject, getParams, DataRequestBase.ServerType.API, true, expressAddress);
		}

		public void SubmitWithSaveOrder ()
		{
				// Saving an order needs a product and stops with an error without one; unlike
				// Submit, it does not skip an unchanged form.
				if (productShow == null) {
						ShowError ("获取商品信息失败");
						return;
				}

				if (!form.Validation ()) {
						return;
				}

				if (!form.InitFormPostData (expressAddress)) {
						return;
				} 

				Hashtable getParams = new Hashtable ();
				getParams.Add ("method", "saveOrder");
				getParams.Add ("callBack", "SubmitWithSaveOrderCallBack");
				getParams.Add ("sid", getStudentInfoManager ().Student.Sid);
				getParams.Add ("boughtSource", paySource);
				getParams.Add ("showId", productShow.Id);
				getParams.Add ("payType", "s");
				getParams.Add ("serial", "0");
				getParams.Add ("msg", string.Empty);
				// stand joins the platform string, ":V" and GLOBAL_VERSION.
				getParams.Add ("stand", Util.GetPlatform () + ":V" + GlobalStaticParameter.GLOBAL_VERSION);
				dataRequestBase.PostToServer<string> (gameObject, getParams, DataRequestBase.ServerType.API, true, productShow, expressAddress);
		}

		void SubmitWithSaveOrderCallBack (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				if (sm.Code.Equals ("1")) {
						string orderNo = ret ["info"] as string;
						// On success, the info is the order number handed to paySelect for
						// payment.
						paySelect.PayWithOrderNo (orderNo);
				} else {
						ShowError (sm.Message);
				}
		}

		void SubmitCallBack (Hashtable ret)
		{
				ServerMessage sm = ret ["message"] as ServerMessage;
				if (sm.Code.Equals ("1")) {
						ShowMessage (sm.Message);
						// Saved values are reset so the next Submit without edits is seen as
						// unchanged.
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
