/*
 * Caches AssetBundles in a dictionary keyed by their full load URL and reports the progress of the
 * current download. The three load coroutines build a URL inside the Android APK, skip URLs
 * already cached, and otherwise load through WWW and store the result with addAssetBundle. While a
 * WWW is held in bundle, Update copies its progress into process. Removal methods unload bundles
 * either keeping or destroying their loaded objects, and removeAllAssetBundle unloads every
 * bundle, empties the dictionary and asks Unity to free unused assets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 章节的资源文件
/// </summary>
public class AssetBundleManager : MonoBehaviour {
	
	public enum Type {Anim,Card,Sound,Sound1,Sound2,Sound3,Sound4}

	public float process;
	bool isMultiple;
	float multipleNum;
	float multipleComplete;

	WWW bundle;
	Dictionary<string, AssetBundle> assetBundleDic;

	void Start () 
	{
	}
	
	void Update ()
	{
		if(bundle != null)
		{
			if(isMultiple == false)
			{
				process = bundle.progress;
			}
			else
			{
				// Multi-load progress: with multipleNum 4, multipleComplete 1 and bundle.progress
				// 0.5, process is 0.25 + 0.125 = 0.375.
				process = multipleComplete/multipleNum+bundle.progress/multipleNum;
			}
		}
	}

	/// <summary>
	/// 向缓存添加AssetBundle
	/// </summary>
	/// <param name="path">加载路径</param>
	/// <param name="ab">AssetBundle</param>
	public void addAssetBundle(string path, AssetBundle ab)
	{
		if(assetBundleDic == null)
		{
			assetBundleDic = new Dictionary<string, AssetBundle>() ;
		}

		// For a duplicate path the old bundle is unloaded with true, destroying objects loaded
		// from it, before the new one replaces it.
		if(assetBundleDic.ContainsKey(path) == false)
		{
			assetBundleDic.Add(path, ab);
		}
		else
		{
			AssetBundle abOld = getAssetBundle(path);
			if(abOld != null)
				abOld.Unload(true);
			abOld = null;
			assetBundleDic.Remove(path);
			assetBundleDic.Add(path, ab);
		}
	}

	/// <summary>
	/// 从缓存获得AssetBundle
	/// </summary>
	/// <returns>The asset bundle.</returns>
	/// <param name="path">加载路径</param>
	public AssetBundle getAssetBundle(string path)
	{
		// Null or empty paths, and any lookup before the first add, return null.
		if(path == null || path == string.Empty)
		{
			return null;
		}

		if(assetBundleDic == null)
		{
			return null;
		}

		AssetBundle ab;

		if(assetBundleDic.TryGetValue(path, out ab))
		{
			return ab;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// 移除没有被引用的AssetBundleByKey
	/// </summary>
	/// <param name="key">key</param>
	public void removeUnusedAssetBundleByKey(string key)
	{
		AssetBundle ab = getAssetBundle(key);
		
		if (ab == null) 
		{
			return;
		}
		// Unload(false) frees the bundle data but keeps assets already loaded from it, and the
		// dictionary entry stays.
		ab.Unload (false);
	}

	/// <summary>
	/// 移除AssetBundleByKey
	/// </summary>
	/// <param name="key">key</param>
	public void removeAssetBundleByKey(string key)
	{
		if(key == null)
		{
			return;
		}
		
		AssetBundle ab = getAssetBundle(key);
		
		if (ab == null) 
		{
			return;
		}
		// Unload(true) also destroys loaded assets, and the entry stays in the dictionary until
		// removeAllDic runs.
		ab.Unload (true);
		ab = null;
	}

	/// <summary>
	/// 移除所有的AssetBundleByKey
	/// </summary>
	private void removeAllDic()
	{
		// Keys are copied to an array first because removing from a Dictionary while enumerating
		// its Keys throws.
		string[] keyAllArr = new string[assetBundleDic.Keys.Count];
		int num = 0;
		
		foreach (string key in assetBundleDic.Keys) 
		{
			keyAllArr[num] = key;
			num++;
		}
		
		foreach (string key in keyAllArr) 
		{
			assetBundleDic.Remove(key);
		}
	}

	public AsyncOperation removeAllUnusedAssetBundle()
	{		
		return Resources.UnloadUnusedAssets();
	}
	
	public AsyncOperation removeAllAssetBundle()
	{
		if(assetBundleDic == null)
		{
			return null;
		}
		
		// Enumerating Keys directly is possible here because removeAssetBundleByKey only unloads
		// and does not change the dictionary.
		foreach (string key in assetBundleDic.Keys) 
		{
			removeAssetBundleByKey(key);
		}
		removeAllDic();
		return Resources.UnloadUnusedAssets();
	}

	#region 外部调用

	/// <summary>
	/// 加载角色AssetBunlde(异步)
	/// </summary>
	/// <param name="character">角色</param>
	/// <param name="path">路径</param>
	public IEnumerator loadCharacterAssetBunlde(Character character,string path)
	{					
		// path is appended with no separator added, so it must start with its own slash.
		string pathUrl = "jar:file://" + Application.dataPath + "!/assets/android" + path;
		
		AssetBundle abOld = getAssetBundle(pathUrl);
		
		if(abOld == null)
		{
			// The shared bundle field is what Update reads, so only the most recently started load
			// is reported in process.
			bundle = new WWW (pathUrl);
			yield return bundle;
			// An error is only logged, and whatever assetBundle returns is still cached under this
			// URL.
			if(bundle.error != null)
			{
				Debug.Log(bundle.error);
			}
			
			abOld = bundle.assetBundle;
			
			addAssetBundle(pathUrl, abOld);
			// Clearing bundle stops Update from reporting this download.
			bundle.Dispose();
			bundle = null;
		}
	}

	/// <summary>
	/// 加载单词AssetBunlde(异步)
	/// </summary>
	/// <param name="phrase">单词</param>
	/// <param name="path">路径</param>
	public IEnumerator loadPhraseAssetBunlde(Phrase phrase,string path)
	{					
		string pathUrl = "jar:file://" + Application.dataPath + "!/assets/android" + path;
		
		AssetBundle abOld = getAssetBundle(pathUrl);
		
		if(abOld == null)
		{
			// Same flow as loadCharacterAssetBunlde.
			bundle = new WWW (pathUrl);
			yield return bundle;
			if(bundle.error != null)
			{
				Debug.Log(bundle.error);
			}
			
			abOld = bundle.assetBundle;
			
			addAssetBundle(pathUrl, abOld);
			bundle.Dispose();
			bundle = null;
		}
	}
	
	public IEnumerator loadSentenceAssetBunlde(Sentence sentence,string path)
	{					
		string pathUrl = "jar:file://" + Application.dataPath + "!/assets/android" + path;
		
		AssetBundle abOld = getAssetBundle(pathUrl);
		
		if(abOld == null)
		{
			// Same flow as loadCharacterAssetBunlde.
			bundle = new WWW (pathUrl);
			yield return bundle;
			if(bundle.error != null)
			{
				Debug.Log(bundle.error);
			}
			
			abOld = bundle.assetBundle;
			
			addAssetBundle(pathUrl, abOld);
			bundle.Dispose();
			bundle = null;
		}
	}
	#endregion
}
