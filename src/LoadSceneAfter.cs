/*
 * Loads sceneName through the scenes manager obtained from GlobalBase. The load starts either a
 * set number of seconds after each enable or when LoadScene is called directly, as the
 * eventTrigger mode expects.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneAfter : GlobalBase
{
    public enum Type
    {
        time, //  在执行完时间后加载
        eventTrigger // 由GameEventTrigger驱动
    }

    public LoadSceneAfter.Type type = LoadSceneAfter.Type.time;
    public float time = 1.0f;
    public string sceneName;
    public bool showLoadingScene = false;

    void OnEnable()
    {
        // Disabling only this component does not stop its coroutines, so a wait left over from an
        // earlier enable is cancelled here to avoid loading twice.
        StopAllCoroutines();
        if (type == Type.time)
        {
            StartCoroutine("WaitTime");
        }
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(time);
        LoadScene();
    }


    public void LoadScene()
    {
        StartCoroutine(getScenesManager().loadSceneAsync(sceneName,showLoadingScene));
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
