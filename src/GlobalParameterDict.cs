// The project's global key→value store (process lifetime): the global manager objects and session values.
using System.Collections.Generic;
using UnityEngine;

public static class GlobalParameterDict
{
	/// <summary>
	/// Static: entries survive scene loads for the whole process.
	/// </summary>
	static Dictionary<string, GameObject> gameObjectDict = new Dictionary<string, GameObject>();
	static Dictionary<string, object> valueDict = new Dictionary<string, object>();

	/// <summary>
	/// 获得全局对象，不存在或已销毁时返回null
	/// </summary>
	public static GameObject getGameObjectValueNoCheck(string key)
	{
		GameObject go;
		// Unity's overloaded null check makes a destroyed object count as missing even though its
		// entry is still stored.
		if (key != null && gameObjectDict.TryGetValue(key, out go) && go != null)
		{
			return go;
		}
		return null;
	}

	/// <summary>
	/// 获得全局对象，不存在或已销毁时由本场景的InitGlobalGameObject重新创建
	/// </summary>
	public static GameObject getGameObjectValue(string key)
	{
		GameObject go = getGameObjectValueNoCheck(key);
		if (go != null)
		{
			return go;
		}
		// Fallback: the scene's object with the global-init tag builds the key, then the
		// dictionary is read again; the result is still null if nothing was registered.
		GameObject initObj = GameObject.FindGameObjectWithTag(GlobalStaticParameter.GLOBAL_TAG_GLOBALINIT);
		if (initObj != null && initObj.GetComponent<InitGlobalGameObject>() != null)
		{
			initObj.GetComponent<InitGlobalGameObject>().InitByKey(key);
			return getGameObjectValueNoCheck(key);
		}
		Debug.Log("global object not found: " + key);
		return null;
	}

	/// <summary>
	/// 注册全局对象，根对象跨场景保留
	/// </summary>
	public static void setGameObjectValue(string key, GameObject go)
	{
		gameObjectDict[key] = go;
		// DontDestroyOnLoad only works on root objects, so a child keeps living only while its
		// root does.
		if (go != null && go.transform.parent == null)
		{
			Object.DontDestroyOnLoad(go);
		}
	}

	public static object getValue(string key)
	{
		object value;
		// A null key and a missing key both give null, the same as a stored null.
		if (key != null && valueDict.TryGetValue(key, out value))
		{
			return value;
		}
		return null;
	}

	public static void setValue(string key, object value)
	{
		valueDict[key] = value;
	}
}
