// The project's own constants (global keys, tags, server address and paths, DES key, table names, messages).
using System;
using UnityEngine;

public static class GlobalStaticParameter
{
	// GlobalParameterDict keys of the global objects made by InitGlobalGameObject
	public const string GLOBAL_GAMEOBJECT_MOREPRODUCTS = "GLOBAL_GAMEOBJECT_MOREPRODUCTS";
	public const string GLOBAL_GAMEOBJECT_AUDIOSOURCE = "GLOBAL_GAMEOBJECT_AUDIOSOURCE";
	public const string GLOBAL_GAMEOBJECT_SCENES = "GLOBAL_GAMEOBJECT_SCENES";
	public const string GLOBAL_GAMEOBJECT_DBMANAGER = "GLOBAL_GAMEOBJECT_DBMANAGER";
	public const string GLOBAL_GAMEOBJECT_ASSETBUNDLE = "GLOBAL_GAMEOBJECT_ASSETBUNDLE";
	public const string GLOBAL_GAMEOBJECT_MESSAGE = "GLOBAL_GAMEOBJECT_MESSAGE";
	public const string GLOBAL_GAMEOBJECT_MISSION = "GLOBAL_GAMEOBJECT_MISSION";
	public const string GLOBAL_GAMEOBJECT_STATISTICSMANAGER = "GLOBAL_GAMEOBJECT_STATISTICSMANAGER";
	public const string GLOBAL_GAMEOBJECT_JAVADATA = "GLOBAL_GAMEOBJECT_JAVADATA";
	public const string GLOBAL_GAMEOBJECT_TIMECENTER = "GLOBAL_GAMEOBJECT_TIMECENTER";
	public const string GLOBAL_GAMEOBJECT_STUDENTINFO = "GLOBAL_GAMEOBJECT_STUDENTINFO";
	public const string GLOBAL_GAMEOBJECT_LOADING = "GLOBAL_GAMEOBJECT_LOADING";
	public const string GLOBAL_GAMEOBJECT_ADVERTISEMENT = "GLOBAL_GAMEOBJECT_ADVERTISEMENT";

	// GlobalParameterDict value keys
	public const string GLOBAL_PARAMER_NOWDAY = "GLOBAL_PARAMER_NOWDAY";
	public const string GLOBAL_APIURL = "GLOBAL_APIURL";
	public const string GLOBAL_NOWREADID = "GLOBAL_NOWREADID";

	// tags
	public const string GLOBAL_TAG_GLOBALINIT = "GlobalInit";
	public const string GLOBAL_TAG_MAINCAMERA = "MainCamera";

	// scenes
	public const string SCENE_MAIN = "Main";
	public const string SCENE_STUDY_CARD = "StudyCard";
	public const string SCENE_ASSOCIATE_CARD = "AssociateCard";
	public const string SCENE_STRUCTURE_CARD = "StructureCard";
	public const string SCENE_SITUATION_CARD = "SituationCard";
	public const string SCENE_GAME = "Game";
	public const string SCENE_INTELLECT_GAME = "IntellectGame";
	public const string SCENE_READ = "Read";
	public const string SCENE_PINYIN_STUDY = "PinyinStudy";

	// servers: login server host[:port] from the setting GAME_LOGINSERVERIP; the API host comes in the login answer
	public static readonly string GLOBAL_LOGINSERVERIP = LoginServerIp();
	public const string GLOBAL_VERSION_PATH = "/v1";
	public const string GLOBAL_LOGINSERVER_REDIRECT = "/login/";
	public const string GLOBAL_APISERVER_REDIRECT = "/api/";

	// DES key and IV shared with the server
	public const string GLOBAL_KEY = "zikey123";
	public const string GLOBAL_IV = "ziiv4567";

	// product
	public const string GLOBAL_PRODUCTCODE = "1";
	public const string GLOBAL_PRODUCT_VIPCODE = "SZ01";
	public const string GLOBAL_VERSION = "1.0.0";
	public const string GLOBAL_INIT_PASSWORD = "123456";

	// analytics (TalkingData)
	public const string GLOBAL_TAKINGDATA_APPID = "SZAPP";
	public const string GLOBAL_CHANNELS = "pc";

	// score (StudyCount*5 + accuracy*150) at which a character counts as mastered
	public const float GLOBAL_MASTERY_SCORE = 100f;

	// design resolution of the screens (the handwriting pad scales its area by the real screen to it)
	public const float GLOBAL_RESOLUTION_WIDTH = 1024f;
	public const float GLOBAL_RESOLUTION_HEIGHT = 768f;

	// table names, as the server's TableTimestamp.TableName
	public const string TABLE_DAY = "Day";
	public const string TABLE_BOOK_CHARACTER = "DictCharacter";
	public const string TABLE_LESSONS = "BookLesson";
	public const string TABLE_READ = "Read";
	public const string TABLE_VERSION = "ProductVersion";
	public const string TABLE_PRODUCT_INFO = "ProductInfo";
	public const string TABLE_PRODUCT_SHOW = "ProductShow";
	public const string TABLE_POEM_SREAD = "Poem";
	public const string TABLE_SYSTEM_MESSAGE = "SystemMessage";
	public const string TABLE_ACHIEVEMENT = "Achievement";
	public const string TABLE_PINYIN_DAY = "PinyinDay";
	public const string TABLE_PINYIN = "Pinyin";

	// database messages
	public const string DB_NO_RECORD = "no record";
	public const string DB_OUT_PAGE = "page out of range";

	static string LoginServerIp()
	{
		string ip = Environment.GetEnvironmentVariable("GAME_LOGINSERVERIP");
		if (ip == null || ip == string.Empty)
		{
			return "127.0.0.1:18080";
		}
		return ip;
	}
}
