/*
 * Sends a new password for the current student. Submit validates the form and posts, through
 * saveStudent, a Student holding only the id and the NewPassword field. SubmitCallBack, reached by
 * name, applies the reply. The form is cleared on enable and after a success.
 */
using System;
using System.Collections;

public class setPasswordContentContral : GlobalBase {
    public FormBase form;
    public DataRequestBase dataRequestBase;

    void OnEnable() {
        form.Clear();
    }

    public void Submit() {

        if (!form.Validation()) {
            return;
        }

        Student post = new Student();
        post.Sid = getStudentInfoManager().Student.Sid;
        post.Password = form.GetFieldValue("NewPassword");

        Hashtable ht = new Hashtable();

        ht.Add("method", "saveStudent");
        ht.Add("callBack", "SubmitCallBack");

        dataRequestBase.PostToServer<Student>(this.gameObject, ht, DataRequestBase.ServerType.API, true, post);
    }

    void SubmitCallBack(Hashtable ret) {
        ServerMessage message = ret["message"] as ServerMessage;

        // On code "1" the returned student replaces the stored one and a login log is written for
        // it; otherwise the server's message is shown as an error.
        if (message.Code.Equals("1")) {
            Student student = ret["info"] as Student;
            getStudentInfoManager().Student = student;

            getDBManager().InsertLoginLog(student);

            ShowMessage(message.Message);

            form.Clear();

        } else {
            ShowError(message.Message);
        }
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
