// Downloads resources (saved on the device and logged through DBManager) and loads asset bundles into
// AssetBundleManager; reports to a target by SendMessage.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DownLoadBase : GlobalBase {

	public enum DownloadType {
		texture,
		productShow,
		poemRecord,
		poem,
		character,
		read,
		game
	}

	public bool isDownloading;
	public bool isLoading;
	public bool isShowLoading = true;
	int stopCount;   // Stop()的次数：缓存多天的协程据此中止，不受同一组件上其他下载结束的影响

	/// <summary>
	/// 停止下载和加载
	/// </summary>
	public void Stop()
	{
		// StopAllCoroutines ends every coroutine started on this component, including the inner
		// ones that load or download a single bundle; the flags and the global loading screen are
		// reset by hand because the stopped coroutines never reach their own cleanup.
		StopAllCoroutines();
		stopCount++;
		isDownloading = false;
		isLoading = false;
		ShowLoading(false);
	}

	/// <summary>
	/// 要求显示loading的下载：下载中显示全局的加载界面，结束或失败时隐藏
	/// </summary>
	void ShowLoading(bool show)
	{
		// Setting target before IsLoading tells the shared loading screen which object asked for
		// it. Hiding is always passed through, but showing only when isShowLoading is set, so a
		// quiet download can still clear a screen left open.
		GameObject loading = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING);
		if (loading != null && (isShowLoading || !show))
		{
			loading.GetComponent<LoadingObjContral>().target = gameObject;
			loading.GetComponent<LoadingObjContral>().IsLoading = show;
		}
	}

	/// <summary>
	/// 下载图片（已下载则读本地文件），完成后将Texture2D发给target的callback
	/// </summary>
	public IEnumerator DownloadUrlTextureCoroutine(string url, GameObject target, string callback)
	{
		// With no url the coroutine ends without a callback, so the target is never told.
		if (url == null || url == string.Empty)
		{
			yield break;
		}
		isDownloading = true;
		DBManager db = getDBManager();
		WWW www;
		if (db != null && db.checkIsDownload(url, DownloadType.texture, 0))
		{
			www = new WWW("file://" + db.getAssetPath(url));
			yield return www;
		}
		else
		{
			www = new WWW(url);
			yield return www;
			if (www.error == null && db != null)
			{
				db.saveDownloadResource(url, www, 0, null, DownloadType.texture);
			}
		}
		isDownloading = false;
		// Both branches reach here. On an error the callback is skipped, and the target gets
		// nothing.
		if (www.error != null)
		{
			Debug.Log(url + " " + www.error);
			yield break;
		}
		if (target != null)
		{
			target.SendMessage(callback, www.texture, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 下载诗词内容（sourceType 9，已下载的新版本不再下载）和学生的录音（存到SZUtil.getRecordPath），完成后调用target的callback
	/// </summary>
	public IEnumerator DownloadPoemsCoroutine(List<DownloadUrl> urls, GameObject target, string callback, bool isShowLoading)
	{
		// The flag is stored on the component, so it also governs the ShowLoading calls of any
		// later coroutine that does not set it again.
		this.isShowLoading = isShowLoading;
		isDownloading = true;
		ShowLoading(true);
		DBManager db = getDBManager();
		foreach (DownloadUrl url in urls)
		{
			// Only source type 9 entries are checked against the download log and versioned. Every
			// other entry is a recording that is fetched again on each call.
			bool isPoem = "9".Equals(url.SourceType);
			if (isPoem && db.checkIsDownload(url.Url, DownloadType.poem, url.Version))
			{
				continue;
			}
			WWW www = new WWW(url.Url);
			yield return www;
			// The first failure ends the whole batch. Later urls are not tried and the callback is
			// not sent, only the error display.
			if (www.error != null)
			{
				Debug.Log(url.Url + " " + www.error);
				isDownloading = false;
				ShowLoading(false);
				ShowError(www.error);
				yield break;
			}
			if (isPoem)
			{
				db.saveDownloadResource(url.Url, www, url.Version, url.RefId, DownloadType.poem);
			}
			else
			{
				string path = SZUtil.getRecordPath(getStudentInfoManager().Student.Sid, url.RefId);
				// CreateDirectory makes any missing folders on the way to the record file, so
				// WriteAllBytes does not fail on a new student's first recording.
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, www.bytes);
			}
		}
		isDownloading = false;
		ShowLoading(false);
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 加载AssetBundle（有本地文件读本地）放入AssetBundleManager，键为url，完成后调用target的callback
	/// </summary>
	public IEnumerator LoadAssetbundlesByUrlsCoroutine(List<string> urls, GameObject target, string callback)
	{
		isLoading = true;
		DBManager db = getDBManager();
		foreach (string url in urls)
		{
			string path = db.getAssetPath(url);
			// A local file is used when one exists at the logged path, else the network url.
			// Either way the bundle is stored under the url as key, which is what later lookups
			// use.
			WWW www = new WWW(File.Exists(path) ? Util.getRealLoadPath(path) : url);
			yield return www;
			// A failure stops the loop, so bundles loaded before it stay in the manager but the
			// callback is not sent.
			if (www.error != null)
			{
				Debug.Log(url + " " + www.error);
				isLoading = false;
				ShowError(www.error);
				yield break;
			}
			getAssetBundleManager().addAssetBundle(url, www.assetBundle);
		}
		isLoading = false;
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 下载商品详情资源包（已下载且版本不旧则跳过），完成后通知target的callback
	/// </summary>
	public IEnumerator DownloadGoodCoroutine(DownloadUrl url, GameObject target, string callback)
	{
		DBManager db = getDBManager();
		// The download is skipped when the log already has this url at this version. The callback
		// is still sent, so the target can open the saved package either way.
		if (!db.checkIsDownload(url.Url, DownloadType.productShow, url.Version))
		{
			isDownloading = true;
			WWW www = new WWW(url.Url);
			yield return www;
			isDownloading = false;
			if (www.error != null)
			{
				Debug.Log(url.Url + " " + www.error);
				// On failure no callback is sent, unlike the already-downloaded case.
				yield break;
			}
			db.saveDownloadResource(url.Url, www, url.Version, null, DownloadType.productShow);
		}
		target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 加载资源包到AssetBundleManager（以url为键，优先读本地文件），完成后通知target的callback
	/// </summary>
	public IEnumerator LoadAssetbundleByUrlCoroutine(string url, GameObject target, string callback)
	{
		// 已加载的也在下一帧才回调：调用方（小游戏的OnEnable）先完成自己的初始化
		yield return null;
		AssetBundleManager manager = getAssetBundleManager();
		// A bundle already in the manager is not read again; the callback alone follows, one frame
		// after the call.
		if (manager.getAssetBundle(url) == null)
		{
			isLoading = true;
			string path = getDBManager().getAssetPath(url);
			// The path is checked for being empty before File.Exists, so a url never logged goes
			// straight to the network.
			WWW www = new WWW(path != string.Empty && File.Exists(path) ? "file://" + path : url);
			yield return www;
			isLoading = false;
			if (www.error != null)
			{
				Debug.Log(url + " " + www.error);
				yield break;
			}
			manager.addAssetBundle(url, www.assetBundle);
		}
		target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 缓存多天的资源（字、字的情景、阅读），已下载的跳过；全部完成后调用target的callback，Stop()则中止
	/// </summary>
	public IEnumerator downloadDaysAllResource(DownloadObj data, GameObject target, string callback, bool isShowLoading)
	{
		this.isShowLoading = isShowLoading;
		isDownloading = true;
		ShowLoading(true);
		// The count is taken at the start; after each download it is compared again, and a Stop()
		// in between makes this run end without saving that result or calling back.
		int stops = stopCount;
		List<DownloadUrl> urls = new List<DownloadUrl>();
		if (data.Characters != null)
		{
			foreach (Character c in data.Characters)
			{
				// The source type string picks the DownloadType below: "1" character bundles, "2"
				// reads, "3" games. Any other value would count as a read.
				AddUrl(urls, SZUtil.getCharacterVoiceUrl(c), c.AssetBundleVersion, "1");
				AddUrl(urls, SZUtil.getCharacterGifsUrl(c), c.AssetBundleExVersion, "1");
				AddUrl(urls, SZUtil.getCharacterWriteUrl(c), c.AssetBundleWriteVersion, "1");
			}
		}
		if (data.SiCharacters != null)
		{
			foreach (Character c in data.SiCharacters)
			{
				AddUrl(urls, SZUtil.getCharacterSituationUrl(c), c.AssetBundleSiVersion, "1");
			}
		}
		if (data.Reads != null)
		{
			foreach (DownloadUrl read in data.Reads)
			{
				AddUrl(urls, read.Url, read.Version, "2");
			}
		}
		if (data.Games != null)
		{
			foreach (MiniGame game in data.Games)
			{
				// Game bundles are always logged as version 1, so a game already saved is never
				// fetched again by this method.
				AddUrl(urls, SZUtil.getIntellectGameUrl(game), 1, "3");
			}
		}
		DBManager db = getDBManager();
		foreach (DownloadUrl url in urls)
		{
			DownloadType type = url.SourceType == "1" ? DownloadType.character : url.SourceType == "3" ? DownloadType.game : DownloadType.read;
			if (db.checkIsDownload(url.Url, type, url.Version))
			{
				continue;
			}
			WWW www = new WWW(url.Url);
			yield return www;
			if (stops != stopCount)
			{
				yield break;
			}
			// A failed url is only logged and the loop moves on. The callback is still sent at the
			// end, so the target cannot tell a partial cache from a full one.
			if (www.error == null)
			{
				db.saveDownloadResource(url.Url, www, url.Version, null, type);
			}
			else
			{
				Debug.Log(url.Url + " " + www.error);
			}
		}
		isDownloading = false;
		ShowLoading(false);
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Null or empty urls are dropped here, so a character without, for example, a situation bundle
	/// adds fewer entries instead of a broken one.
	/// </summary>
	static void AddUrl(List<DownloadUrl> urls, string url, int version, string sourceType)
	{
		if (url != null && url != string.Empty)
		{
			DownloadUrl item = new DownloadUrl();
			item.Url = url;
			item.Version = version;
			item.SourceType = sourceType;
			urls.Add(item);
		}
	}

	/// <summary>
	/// 下载安装包到缓存目录，完成后将本地路径发给target的callback
	/// </summary>
	public IEnumerator downloadApk(string url, GameObject target, string callback)
	{
		isDownloading = true;
		WWW www = new WWW(url);
		yield return www;
		isDownloading = false;
		if (www.error != null)
		{
			Debug.Log(url + " " + www.error);
			yield break;
		}
		// The file name is taken from the url, so a later download with the same name overwrites
		// the earlier package in the cache folder.
		string path = Path.Combine(Application.temporaryCachePath, Util.getFileNameFromUrl(url));
		File.WriteAllBytes(path, www.bytes);
		if (target != null)
		{
			target.SendMessage(callback, path, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 下载资源包（已下载且版本不旧则跳过），记入下载日志
	/// </summary>
	IEnumerator DownloadBundleCoroutine(string url, int version)
	{
		DBManager db = getDBManager();
		// Every bundle passing through here is logged as DownloadType.character, phrase and
		// sentence voices included. Entries the log already holds at this version end the
		// coroutine at once.
		if (url == null || url == string.Empty || db.checkIsDownload(url, DownloadType.character, version))
		{
			yield break;
		}
		isDownloading = true;
		WWW www = new WWW(url);
		yield return www;
		// isDownloading is cleared by each bundle, so during a chain of bundles it is false
		// between two downloads.
		isDownloading = false;
		if (www.error != null)
		{
			Debug.Log(url + " " + www.error);
			yield break;
		}
		db.saveDownloadResource(url, www, version, null, DownloadType.character);
	}

	/// <summary>
	/// 下载并从本地文件加载资源包到AssetBundleManager（以url为键），已加载的跳过
	/// </summary>
	IEnumerator LoadBundleCoroutine(string url, int version)
	{
		AssetBundleManager manager = getAssetBundleManager();
		if (url == null || url == string.Empty || manager.getAssetBundle(url) != null)
		{
			yield break;
		}
		// Waiting on the nested coroutine makes the bundle be on the device, if the download
		// worked, before it is read from its local file below.
		yield return StartCoroutine(DownloadBundleCoroutine(url, version));
		string path = getDBManager().getAssetPath(url);
		// With no local path logged for the url nothing is loaded and the coroutine just ends.
		// Callers go on and send their callback anyway.
		if (path == string.Empty)
		{
			yield break;
		}
		isLoading = true;
		WWW www = new WWW("file://" + path);
		yield return www;
		isLoading = false;
		manager.addAssetBundle(url, www.assetBundle);
	}

	IEnumerator LoadPhrasesAndSentenceCoroutine(Character character)
	{
		if (character.Phrases != null)
		{
			foreach (Phrase phrase in character.Phrases)
			{
				// Phrases are loaded one after another, each waiting for the previous one, in the
				// order of character.Phrases.
				yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getPhraseVoiceUrl(phrase), phrase.AssetBundleVersion));
			}
		}
		if (character.Sentence != null)
		{
			yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getSentenceVoiceUrl(character.Sentence), character.Sentence.AssetBundleVersion));
		}
	}

	/// <summary>
	/// Shared by the character methods. A destroyed or missing target is skipped; a target without
	/// the method is ignored because of DontRequireReceiver.
	/// </summary>
	static void Callback(GameObject target, string callback)
	{
		if (target != null)
		{
			target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 只下载汉字读音资源包
	/// </summary>
	public IEnumerator DownloadCharacterVoiceCoroutine(Character character, GameObject target, string callback, bool isShowLoading)
	{
		this.isShowLoading = isShowLoading;
		ShowLoading(true);
		// Loading shows for the whole call, but isDownloading is only set inside
		// DownloadBundleCoroutine, and only while a bundle is actually fetched.
		yield return StartCoroutine(DownloadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		ShowLoading(false);
		Callback(target, callback);
	}

	/// 汉字的资源包地址：读音，按需联想、情景、书写，再加词语和句子
	/// </summary>
	static List<DownloadUrl> CharacterUrls(Character character, bool gifs, bool situation, bool write)
	{
		// The order is voice, associate, situation, write, then phrases and sentence. For example,
		// all three flags with two phrases and a sentence give up to seven entries, fewer when
		// AddUrl drops empty urls.
		List<DownloadUrl> urls = new List<DownloadUrl>();
		AddUrl(urls, SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion, "1");
		if (gifs)
		{
			AddUrl(urls, SZUtil.getCharacterGifsUrl(character), character.AssetBundleExVersion, "1");
		}
		if (situation)
		{
			AddUrl(urls, SZUtil.getCharacterSituationUrl(character), character.AssetBundleSiVersion, "1");
		}
		if (write)
		{
			AddUrl(urls, SZUtil.getCharacterWriteUrl(character), character.AssetBundleWriteVersion, "1");
		}
		if (character.Phrases != null)
		{
			foreach (Phrase phrase in character.Phrases)
			{
				AddUrl(urls, SZUtil.getPhraseVoiceUrl(phrase), phrase.AssetBundleVersion, "1");
			}
		}
		if (character.Sentence != null)
		{
			AddUrl(urls, SZUtil.getSentenceVoiceUrl(character.Sentence), character.Sentence.AssetBundleVersion, "1");
		}
		return urls;
	}

	IEnumerator DownloadUrlsCoroutine(List<DownloadUrl> urls, GameObject target, string callback, bool isShowLoading)
	{
		this.isShowLoading = isShowLoading;
		ShowLoading(true);
		foreach (DownloadUrl url in urls)
		{
			// Bundles are fetched one at a time; a failed one is only logged inside
			// DownloadBundleCoroutine, and the loop and the callback go on.
			yield return StartCoroutine(DownloadBundleCoroutine(url.Url, url.Version));
		}
		ShowLoading(false);
		Callback(target, callback);
	}

	/// <summary>
	/// 下载汉字的全部资源包（字典）
	/// </summary>
	public IEnumerator DownloadCharacterAllCoroutine(Character character, GameObject target, string callback, bool isShowLoading)
	{
		// This method has no yield, so the url list is built as soon as it is called, and the
		// returned coroutine must be started on this component for its StartCoroutine calls to run
		// here.
		return DownloadUrlsCoroutine(CharacterUrls(character, true, true, true), target, callback, isShowLoading);
	}

	/// <summary>
	/// 下载汉字的读音、词语和句子资源包（卡片）
	/// </summary>
	public IEnumerator DownloadCharacterVoiceAllCoroutine(Character character, GameObject target, string callback, bool isShowLoading)
	{
		return DownloadUrlsCoroutine(CharacterUrls(character, false, false, false), target, callback, isShowLoading);
	}

	/// <summary>
	/// 下载结构识字的资源包：读音、书写、词语和句子
	/// </summary>
	public IEnumerator DownloadCharacterStructureCoroutine(Character character, GameObject target, string callback, bool isShowLoading)
	{
		return DownloadUrlsCoroutine(CharacterUrls(character, false, false, true), target, callback, isShowLoading);
	}

	/// <summary>
	/// 加载汉字的全部资源包到AssetBundleManager
	/// </summary>
	public IEnumerator LoadCharacterAllCoroutine(Character character, GameObject target, string callback)
	{
		// Every url from the full list is loaded in turn, each downloaded first if the log lacks
		// it. Bundles already in the manager are skipped by LoadBundleCoroutine.
		foreach (DownloadUrl url in CharacterUrls(character, true, true, true))
		{
			yield return StartCoroutine(LoadBundleCoroutine(url.Url, url.Version));
		}
		Callback(target, callback);
	}

	/// <summary>
	public IEnumerator LoadCharacterVoiceCoroutine(Character character, GameObject target, string callback)
	{
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		Callback(target, callback);
	}

	/// <summary>
	/// 卡片识字：读音、词语和句子
	/// </summary>
	public IEnumerator LoadCharacterInCardCoroutine(Character character, GameObject target, string callback)
	{
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		// Phrases and sentence are loaded after the voice, so the callback comes only when all of
		// them have been tried.
		yield return StartCoroutine(LoadPhrasesAndSentenceCoroutine(character));
		Callback(target, callback);
	}

	/// <summary>
	/// 联想识字：读音、联想动画、词语和句子
	/// </summary>
	public IEnumerator LoadCharacterInAssociateCoroutine(Character character, GameObject target, string callback)
	{
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		// The associate bundle is keyed by the url from SZUtil.getCharacterGifsUrl, which callers
		// use to look it up in the manager.
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterGifsUrl(character), character.AssetBundleExVersion));
		yield return StartCoroutine(LoadPhrasesAndSentenceCoroutine(character));
		Callback(target, callback);
	}

	/// <summary>
	/// 结构识字：读音、书写和词语
	/// </summary>
	public IEnumerator LoadCharacterInStructureCoroutine(Character character, GameObject target, string callback)
	{
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		// The write bundle is loaded before phrases and sentence; the callback waits for all three
		// steps.
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterWriteUrl(character), character.AssetBundleWriteVersion));
		yield return StartCoroutine(LoadPhrasesAndSentenceCoroutine(character));
		Callback(target, callback);
	}

	/// <summary>
	/// 语境识字：读音和情景
	/// </summary>
	public IEnumerator LoadCharacterInSituationCoroutine(Character character, GameObject target, string callback)
	{
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
		// No phrases or sentence are loaded here, only the voice and the situation bundle.
		yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterSituationUrl(character), character.AssetBundleSiVersion));
		Callback(target, callback);
	}

	/// <summary>
	/// 多个汉字的读音和句子（组句游戏、朗读）
	/// </summary>
	public IEnumerator LoadCharactersAndSentenceVoiceCoroutine(List<Character> characters, GameObject target, string callback)
	{
		// Characters are handled in list order, each voice then its sentence, so the callback
		// (LoadFinish in the read step) runs only after the last one.
		foreach (Character character in characters)
		{
			yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getCharacterVoiceUrl(character), character.AssetBundleVersion));
			if (character.Sentence != null)
			{
				yield return StartCoroutine(LoadBundleCoroutine(SZUtil.getSentenceVoiceUrl(character.Sentence), character.Sentence.AssetBundleVersion));
			}
		}
		Callback(target, callback);
	}

	/// <summary>
	/// 加载小游戏的AssetBundle，存入AssetBundleManager（key为SZUtil.getIntellectGameUrl），完成后通知target的callback
	/// </summary>
	public IEnumerator LoadMiniGameCoroutine(MiniGame game, GameObject target, string callback)
	{
		// The key matches the url that downloadDaysAllResource caches for the same game, so a game
		// cached ahead of time is read from the device here.
		return LoadAssetbundleByUrlCoroutine(SZUtil.getIntellectGameUrl(game), target, callback);
	}
}
