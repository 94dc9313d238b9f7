/*
 * Edits the student's study settings. The stored StudentConfig is bound to resultBase whenever the
 * object wakes, starts or is enabled. Submit posts the changed values through saveStudentConfig,
 * and SubmitCallBack receives the reply by name.
 */
using System;
using System.Collections;

public class studyConfigContentContral : GlobalBase {
    public ResultBase resultBase;
    public FormBase form;
    public DataRequestBase dataRequestBase;

    void OnEnable() {
        InitData();
    }

    void Awake() {
        InitData();
    }

    void InitData() {
        resultBase.Data = getStudentInfoManager().StudentConfig;
    }

    public void Submit() {

        // An unchanged form reports success without sending any request.
        if (!form.Changed()) {
            ShowMessage("保存成功");
            return;
        }

        if (!form.Validation()) {
            return;
        }

        StudentConfig studentConfig = new StudentConfig();

        // Only the id is copied from the stored config; InitFormPostData fills in the rest and can
        // stop the submit by returning false.
        studentConfig.Sid = getStudentInfoManager().StudentConfig.Sid;

        if (!form.InitFormPostData(studentConfig)) {
            return;
        }

        Hashtable ht = new Hashtable();

        ht.Add("method", "saveStudentConfig");
        ht.Add("callBack", "SubmitCallBack");

        dataRequestBase.PostToServer<StudentConfig>(this.gameObject, ht, DataRequestBase.ServerType.API, true, studentConfig);
    }

    void SubmitCallBack(Hashtable ret) {
        ServerMessage message = ret["message"] as ServerMessage;

        if (message.Code.Equals("1")) {
            StudentConfig studentConfig = ret["info"] as StudentConfig;
            getStudentInfoManager().StudentConfig = studentConfig;

            ShowMessage(message.Message);

            // Resetting the old values makes the saved state the new baseline for Changed.
            form.ResetOldValue();
        } else {
            ShowError(message.Message);
        }
    }

    // Use this for initialization
    void Start() {
        InitData();
    }

    // Update is called once per frame
    void Update() {

    }
}
