/*
 * Builds the global manager objects the game depends on. Each one is cloned from a prefab under
 * Prefabs/GlobalPrefabs in Resources and registered in GlobalParameterDict under a
 * GlobalStaticParameter key, so other scripts can fetch it by that key. Awake decides whether this
 * instance runs the bulk creation in Init or instead destroys another object carrying the init
 * tag. Init creates every missing manager in a fixed order, while InitByKey creates a single named
 * one on demand and returns it. Both skip any key whose registry entry is already non-null, so
 * repeated calls only fill gaps.
 */
using UnityEngine;

public class InitGlobalGameObject : MonoBehaviour
{
	// Use this for initialization
    void Awake()
    {
        // Screen.sleepTimeout is an application-wide setting, so the screen stays awake after this
        // object is gone unless other code changes it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // FindGameObjectWithTag returns one active object carrying the init tag, or null when
        // there is none.
        GameObject initObj = GameObject.FindGameObjectWithTag(GlobalStaticParameter.GLOBAL_TAG_GLOBALINIT);
        // Init runs in two cases: no tagged object exists, or the one found is this object itself.
        // Only when a different tagged object is found is that other object destroyed, and Init is
        // skipped in this pass. Destroy takes effect at the end of the frame, not immediately.
        if (initObj != null && initObj != this.gameObject)
        {
            GameObject.Destroy(initObj);
        }
        else
        {
            Init();
        }
    }
   
    /// <summary>
    /// 初始化全局对象
    /// </summary>
    public void Init()
    {
        // 初始化更多产品对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS) == null)
        {
            // Each block follows the same lazy pattern: the prefab is loaded and cloned only when
            // the registry holds nothing for its key. The path is relative to a Resources folder
            // and has no file extension. Resources.Load returns null when nothing is found there,
            // and Instantiate cannot clone null, so each prefab must exist at exactly this path.
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MoreProductsManager"));
            // Instantiate returns a UnityEngine.Object. The explicit cast works because a prefab
            // asset clones to a GameObject, and it would throw InvalidCastException if the asset
            // at this path were another type.
            GameObject go = (GameObject)obj;
            // Registering the clone at once means a later Init or InitByKey call sees a non-null
            // entry and leaves it alone instead of creating a duplicate.
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS, go);
        }
        // 初始化AudioSource对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE) == null)
        {
            // Order matters to any startup code on these prefabs: when a prefab is cloned, only
            // the managers from blocks above it have been registered by this method.
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MuteAudioSourceManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE, go);
        }
         // 初始化场景控制对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/ScenesManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, go);
        }
        // 初始化数据库管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/DBManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER, go);
        }
        // 初始化AssetBundle管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/AssetBundleManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE, go);
        }
        // 初始化消息管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MessageCenter"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE, go);
        }
         // 初始化任务控制对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MissionManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION, go);
        }
        // 初始化学生统计控制对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/StudentStatisticsManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER, go);
        }
        // 初始化外部数据交互管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/ExternalInterface"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA, go);
        }
        // 初始化时间管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/TimeCenter"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER, go);
        }
        //初始化学生信息管理对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO)==null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/StudentInfoManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, go);
        }
        // 初始化加载界面对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/LoadingObj"));
            GameObject go = (GameObject)obj;
            // Needs an object tagged as the main camera. FindGameObjectWithTag returns null when
            // none exists, and reading camera.transform would then throw before the loading object
            // is registered.
            GameObject camera = GameObject.FindGameObjectWithTag(GlobalStaticParameter.GLOBAL_TAG_MAINCAMERA);
            // Assigning transform.parent keeps the clone's world position, rotation and scale,
            // adjusting its local values to compensate. From then on the loading view moves with
            // that camera.
            go.transform.parent = camera.transform;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING, go);
        }
        // 初始化广告界面对象
        if (GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/AdvertisementManager"));
            GameObject go = (GameObject)obj;
            // The advertisement clone has no parent here, so a zero localPosition places it at the
            // world origin regardless of the position saved in the prefab.
            go.transform.localPosition = Vector3.zero;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT, go);
        }
    }
    /// <summary>
    /// Creates only the manager named by key and returns it. Null is returned both when key matches
    /// none of the known constants and when that key is already registered, so a null result does
    /// not mean creation failed. Callers needing the object in the second case must read it from
    /// GlobalParameterDict. Example: InitByKey(GLOBAL_GAMEOBJECT_SCENES) on an empty registry
    /// clones ScenesManager and returns it, while a second identical call skips every branch and
    /// returns null.
    /// </summary>
    public GameObject InitByKey(string key)
    {
        // 初始化更多产品对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS) == null)
        {
            // Keys are compared with string ==, which in C# tests value equality, so any string
            // with the same characters as the constant selects this branch.
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MoreProductsManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS, go);
            // Returning here means at most one manager is created per call.
            return go;
        }
        // 初始化AudioSource对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MuteAudioSourceManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE, go);
            return go;
        }
        // 初始化场景控制对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/ScenesManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, go);
            return go;
        }
        // 初始化数据库管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/DBManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER, go);
            return go;
        }
        // 初始化AssetBundle管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/AssetBundleManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE, go);
            return go;
        }
        // 初始化消息管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MessageCenter"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE, go);
            return go;
        }
        // 初始化任务控制对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/MissionManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION, go);
            return go;
        }
        // 初始化学生统计控制对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/StudentStatisticsManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER, go);
            return go;
        }
        // 初始化外部数据交互管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/ExternalInterface"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA, go);
            return go;
        }
        // 初始化时间管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/TimeCenter"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER, go);
            return go;
        }
        //初始化学生信息管理对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/StudentInfoManager"));
            GameObject go = (GameObject)obj;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, go);
            return go;
        }
        // 初始化加载界面对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/LoadingObj"));
            GameObject go = (GameObject)obj;
            // Same main-camera requirement as in Init; once parented, the clone follows that
            // camera.
            GameObject camera = GameObject.FindGameObjectWithTag(GlobalStaticParameter.GLOBAL_TAG_MAINCAMERA);
            go.transform.parent = camera.transform;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING, go);
            return go;
        }
        // 初始化广告界面对象
        if (key == GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT && GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT) == null)
        {
            Object obj = Object.Instantiate(Resources.Load("Prefabs/GlobalPrefabs/AdvertisementManager"));
            GameObject go = (GameObject)obj;
            // As in Init, with no parent this puts the clone at the world origin.
            go.transform.localPosition = Vector3.zero;
            GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT, go);
            return go;
        }
        return null;
    }
    /// <summary>
    /// These Unity callbacks for focus changes, pause changes and each frame have empty bodies and
    /// add no behaviour.
    /// </summary>
    void OnApplicationFocus()
    {
    }
    void OnApplicationPause()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
