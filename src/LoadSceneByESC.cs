/*
 * Sends the player back to loadScene when Escape is pressed. Before loading, it tells the global
 * ScenesManager which method to run afterwards, and with which parameter, based on the scene
 * currently shown. When no scenes manager is registered, or the current scene is not one of the
 * handled ones, the level is loaded directly with Application.LoadLevel instead.
 */
using UnityEngine;

public class LoadSceneByESC : MonoBehaviour
{
    public ScenesManager scenesManager;
    public string loadScene;
    public bool showLoadingScene;

    void Start()
    {
        GameObject scenesObject = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES);
        if (scenesObject != null)
        {
            scenesManager = scenesObject.GetComponent<ScenesManager>();
        }
    }
    public void ReturnToMain()
    {
        GameObject scenesObject = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES);
        if (scenesObject != null)
        {
            ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
            
            // The six learning and game scenes return to the day view: ShowDayContent runs after
            // the load with the current day's id. The stored value must be a DayContent, because
            // the as cast otherwise yields null and reading DayId throws.
            if (scenesManager.nowScenesName == GlobalStaticParameter.SCENE_STUDY_CARD
                  ||
                  scenesManager.nowScenesName == GlobalStaticParameter.SCENE_ASSOCIATE_CARD
                  ||
                  scenesManager.nowScenesName == GlobalStaticParameter.SCENE_STRUCTURE_CARD
                  ||
                  scenesManager.nowScenesName == GlobalStaticParameter.SCENE_GAME
                  ||
                scenesManager.nowScenesName == GlobalStaticParameter.SCENE_INTELLECT_GAME
                  ||
                scenesManager.nowScenesName == GlobalStaticParameter.SCENE_SITUATION_CARD
                )
            {
                // 从学习界面到分课层级界面
                DayContent day = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_PARAMER_NOWDAY) as DayContent;
                scenesManager.executeMethodAfterLoad = "ShowDayContent";
                scenesManager.param = day.DayId;
                
            }
            else if (scenesManager.nowScenesName == GlobalStaticParameter.SCENE_READ)
            {
                // 从阅读界面到阅读
                string id = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWREADID) as string;
                scenesManager.executeMethodAfterLoad = "ShowReadAfterRead";
                scenesManager.param = id;
            }
            else if (scenesManager.nowScenesName == GlobalStaticParameter.SCENE_PINYIN_STUDY)
            {
                // Only the method name is set here, so param keeps whatever value the scenes
                // manager already held.
                scenesManager.executeMethodAfterLoad = "ShowPinyin";
            }
            else
            {
                // Unhandled scenes load synchronously, with no loading screen and no post-load
                // method. The return stops the asynchronous load below from also starting.
                Application.LoadLevel(loadScene);
                return;
            }
            if (scenesManager != null)
            {
                StartCoroutine(scenesManager.loadSceneAsync(loadScene, showLoadingScene));
            }
        }
        else
        {
            Application.LoadLevel(loadScene);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing while no target scene is set.
            if (loadScene!=null&&loadScene!= string.Empty)
            {
                ReturnToMain();
            }
        }
    }
}
