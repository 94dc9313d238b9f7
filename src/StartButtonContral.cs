/*
 * Shows whether the student's study task is unfinished: each frame it compares the task state with
 * the cached one, and on a change it waits for login before toggling a marker object and animation
 * group 99.
 */
using UnityEngine;
using System.Collections;

public class StartButtonContral : GlobalBase
{
    public AnimBase anim;
    public string studyState;
    public GameObject unStudyFlag;
    public bool isChecking;

	// Use this for initialization
    void Start()
    {
    }

    IEnumerator CheckStudyTask()
    {
        isChecking = true;
        while (getStudentInfoManager() == null || ! getStudentInfoManager().IsLoginWithOutLogin)
        {
            yield return null;
        }

        studyState = getStudentInfoManager().StudyTask.StudyState;

        // State "0" shows the flag and plays the animation; any other state hides the flag and
        // stops the animation.
        if (getStudentInfoManager().StudyTask.StudyState == "0")
        {
            anim.PlayAnimByGroup(99);
            unStudyFlag.SetActive(true);
        }
        else
        {
            unStudyFlag.SetActive(false);
            StopAnim();
        }
        isChecking = false;
    }

    public void StopAnim()
    {
        anim.StopAnimByGroup(99);
    }

	// Update is called once per frame
	void Update () 
    {
        // isChecking keeps a second check coroutine from starting while one is still waiting for
        // login.
        if (! isChecking && getStudentInfoManager() != null && getStudentInfoManager().StudyTask != null && getStudentInfoManager().StudyTask.StudyState != studyState)
        {
            StartCoroutine("CheckStudyTask");
        }
	}
}
