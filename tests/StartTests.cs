// Issue 2: the app boots with its global managers, toasts, loading overlay, scene change, quit and mute.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    public class TableName
    {
        public string name { get; set; }
    }

    static readonly string[] Keys =
    {
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS, GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE, GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION, GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA, GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING,
        GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT,
    };

    [Fact]
    public void AppStartMakesEachManagerOnceAndTheDatabase()
    {
        Boot.App();
        GlobalBase probe = new GameObject("Probe").AddComponent<GlobalBase>();
        Assert.NotNull(probe.getMoreProductsManager());
        Assert.NotNull(probe.getMuteAudioSourceManager());
        Assert.NotNull(probe.getScenesManager());
        Assert.NotNull(probe.getDBManager());
        Assert.NotNull(probe.getAssetBundleManager());
        Assert.NotNull(probe.getMessageCenter());
        Assert.NotNull(probe.getMissionManager());
        Assert.NotNull(probe.getStudentStatisticsManager());
        Assert.NotNull(probe.getStudentInfoManager());
        List<GameObject> managers = new List<GameObject>();
        foreach (string key in Keys)
        {
            managers.Add(GlobalParameterDict.getGameObjectValueNoCheck(key));
        }
        Assert.DoesNotContain(null, managers);

        string db = Path.Combine(Application.persistentDataPath, "game.db");
        Assert.True(File.Exists(db));
        List<string> tables = new List<string>();
        foreach (TableName table in Boot.Manager<SimpleSQL.SimpleSQLManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER)
            .Query<TableName>("select name from sqlite_master where type='table'"))
        {
            tables.Add(table.name);
        }
        foreach (string table in new[] { "Downloadlog", "Loginlog", "Day", "DictCharacter", "Read", "ProductVersion",
            "ProductInfo", "ProductShow", "Poem", "SystemMessage", "SystemMessageState", "Achievement", "Pinyin",
            "AbilityStatistics", "CharacterStatistics", "AbilityStatisticTimestamp", "CharacterStatisticTimestamp",
            "BookLesson", "TableTimestamp", "PinyinDay" })
        {
            Assert.Contains(table, tables);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("HashMoveOldData"));
        Assert.False(probe.getStudentInfoManager().IsLoginWithOutLogin);

        MoreProductsManager more = probe.getMoreProductsManager();
        AdvertisementManager ad = Boot.Manager<AdvertisementManager>(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ADVERTISEMENT);
        Boot.Until(() => more.moreProductsList != null && more.moreProductsList.Count > 0 && ad.resourceReady, "ad and products");

        Application.LoadLevel(GlobalStaticParameter.SCENE_MAIN);
        StandIn.Frames(2);
        Assert.Single(Object.FindObjectsOfType(typeof(StudentInfoManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(DBManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(MessageCenter)));
        Assert.Single(Object.FindObjectsOfType(typeof(LoadingObjContral)));
        Assert.Same(managers[3], GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER));
        Boot.NoErrors();
    }
}
