/*
 * Loads scenes for the game and keeps itself alive across loads. The asynchronous loaders do four
 * things: they can wait for addLoadingScene to create a loading overlay, they mute and hide the
 * outgoing scene, they start an asynchronous load with activation held back, and they set
 * isLoadingScene. From then on Update moves the overlay's progress bar each frame and lets the
 * scene activate once the bar is full or enough time has passed. When the loaded level's name
 * matches the pending name, Update calls ExecuteAfterLoading, which closes the overlay, clears the
 * loading state and can send a one-shot message to a tagged object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ScenesManager : MonoBehaviour {

	public string nowScenesName;
	public string nowLoadingScene;
	/// <summary>
	/// Update only drives the progress bar and counts time while this is true; the synchronous
	/// loadScene never leaves it set.
	/// </summary>
	public bool isLoadingScene = false;
	/// <summary>
	/// Method name sent to the tagged object after the next completed load; it is cleared once the
	/// callback branch runs, even if no target was found.
	/// </summary>
	public string executeMethodAfterLoad;
	public string executeTargetTagAfterLoad = "SceneContralor";
	/// <summary>
	/// Optional argument for that message; it is not cleared after use, so it accompanies later
	/// callbacks until reassigned.
	/// </summary>
	public System.Object param = null;

	public GameObject loadingScene;
	public GameObject loadingScenePrefab;
	public ChangeLoadingValue loadingValue;

	public AsyncOperation aoLoading;
	public float timeCount = 0;
	/// <summary>
	/// toProcess is half the loader's progress while below 0.9, so real loading fills the bar only
	/// to about 0.45; displayProgress chases it by 0.01 per frame.
	/// </summary>
	public float toProcess;
	public float displayProgress;

	public string NowScenesName {
		get {
			return nowScenesName;
		}
		set {
			nowScenesName = value;
		}
	}

	public string NowLoadingScene {
		get {
			return nowLoadingScene;
		}
		set {
			nowLoadingScene = value;
		}
	}

	public bool IsLoadingScene {
		get {
			return isLoadingScene;
		}
		set {
			isLoadingScene = value;
		}
	}
	
	public void loadScene(string sceneName) {
		isLoadingScene = true;
		nowLoadingScene = sceneName;
		// The flags are set and cleared within this one call, so Update's progress logic never
		// runs for this path.
		Application.LoadLevel(sceneName);
		nowLoadingScene = string.Empty;
		isLoadingScene = false;
		nowScenesName = sceneName;
	}

	public void ExecuteAfterLoading() {
		DestroyLoadingScene();
		nowScenesName = Application.loadedLevelName;
		nowLoadingScene = string.Empty;
		isLoadingScene = false;
		// A null or empty method name skips the callback. The target is the object
		// FindGameObjectWithTag returns for the tag, and if none is found the send is skipped.
		if (executeTargetTagAfterLoad != null && executeMethodAfterLoad != null && !executeMethodAfterLoad.Equals(string.Empty)) {

			GameObject executeTarget = GameObject.FindGameObjectWithTag(executeTargetTagAfterLoad);
			if (executeTarget != null) {
				if (param != null) {
					executeTarget.SendMessage(executeMethodAfterLoad, param, SendMessageOptions.DontRequireReceiver);
				} else {
					executeTarget.SendMessage(executeMethodAfterLoad, SendMessageOptions.DontRequireReceiver);
				}
			}

			executeMethodAfterLoad = null;
		}
	}

	/// <summary>
	/// The true argument includes inactive children, so every AudioSource and every
	/// SpriteRenderer's object under the object tagged MainCamera is silenced or hidden while the
	/// next scene loads.
	/// </summary>
	void MuteScence() {
		AudioSource[] audioArray = GameObject.FindGameObjectWithTag ("MainCamera").GetComponentsInChildren<AudioSource> (true);
		SpriteRenderer[] renderArray = GameObject.FindGameObjectWithTag("MainCamera").GetComponentsInChildren<SpriteRenderer> (true);
		foreach (AudioSource audio in audioArray) {
			audio.mute = true;
		}
		foreach (SpriteRenderer render in renderArray) {
			render.gameObject.SetActive(false);
		}
	}

	public IEnumerator loadSceneAsync(string sceneName, bool showLoadingScene) {
		if (showLoadingScene) {
			yield return StartCoroutine ("addLoadingScene");
		}
	
		nowLoadingScene = sceneName;

		MuteScence ();

		aoLoading = Application.LoadLevelAsync(sceneName);
		// With activation held, Unity reports progress no higher than 0.9 until Update sets
		// allowSceneActivation.
		aoLoading.allowSceneActivation = false;

		displayProgress = 0;
		toProcess = 0;
		isLoadingScene = true;
		if (showLoadingScene) {
			if(GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING) != null) {
				GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING).GetComponent<LoadingObjContral>().IsLoading = false;
			}
		}
	}

	public IEnumerator WaitRequestAndLoadSceneAsync(DataRequestBase dataRequestBase, string sceneName, bool showLoadingScene) {

		if (showLoadingScene) {
			yield return StartCoroutine ("addLoadingScene");
		}
		
		nowLoadingScene = sceneName;
		
		MuteScence ();
		
		aoLoading = Application.LoadLevelAsync(sceneName);
		aoLoading.allowSceneActivation = false;
		
		displayProgress = 0;
		toProcess = 0;
		isLoadingScene = true;

		if (GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING) != null) {
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_LOADING).GetComponent<LoadingObjContral>().IsLoading = false;
		}
	}
	
	public IEnumerator addLoadingScene() {
		if(loadingScenePrefab == null) {
			// Without a preassigned prefab the overlay comes from Resources; the prefab field is
			// then cleared, so a custom overlay serves one load only.
			loadingScene = Instantiate(Resources.Load("Prefabs/Windows/LoadingScence")) as GameObject;
		} else {
			loadingScene = Instantiate(loadingScenePrefab) as GameObject;
		}
		loadingScenePrefab = null;
		loadingScene.transform.localPosition = Vector3.zero;
		loadingValue = loadingScene.GetComponentInChildren<ChangeLoadingValue>();
		loadingValue.ChangeValue(0);
		// Callers that yield on this coroutine resume only after the overlay and its progress
		// component exist.
		yield return null;
	}

	public void DestroyLoadingScene() {
		if (loadingScene != null) {
			loadingScene.SendMessage("Close", SendMessageOptions.DontRequireReceiver);
		}
		// Nulling the pending name stops Update's completion check from firing again;
		// ExecuteAfterLoading then sets it to empty.
		nowLoadingScene = null;
	}

	void Start () {
		// The loading state and Update loop must survive the scene change they trigger.
		DontDestroyOnLoad(gameObject);
	}
	void Update () {
		nowScenesName = Application.loadedLevelName;

		if (isLoadingScene) {

			// With a fixed step of 0.02, the threshold of 3 below is passed after about 150
			// frames.
			timeCount += Time.fixedDeltaTime;
			if(aoLoading.progress < 0.9f) {
				// Example: progress 0.6 gives toProcess 0.3, and the bar climbs 0.01 per frame
				// until it reaches 0.3.
				toProcess = aoLoading.progress/2;
				if(displayProgress < toProcess) {
					displayProgress += 0.01f;
					if(loadingValue != null) {
						loadingValue.ChangeValue(displayProgress);
					}
				}
			} else { 
				// From about 0.45 the bar needs roughly 55 more frames to reach 1; activation is
				// allowed at 1 or once timeCount exceeds 3, whichever comes first.
				if(displayProgress < 1) {
					if(timeCount > 3) {
						if(loadingValue != null) {
							loadingValue.ChangeValue(1);
						}
						aoLoading.allowSceneActivation = true;
					}

					displayProgress += 0.01f;
					if(loadingValue != null) {
						loadingValue.ChangeValue(displayProgress);
					}

					if(displayProgress >= 1) {
						aoLoading.allowSceneActivation = true;
					}
				}
			}

		} else {
			timeCount = 0;
		}
		// Completion is detected by name: once the active level equals the pending name, cleanup
		// and the callback run.
		if (nowLoadingScene != null && nowScenesName == nowLoadingScene) {
			ExecuteAfterLoading();
		}

	}
}
