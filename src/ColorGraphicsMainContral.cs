/*
 * Runs a coloring mini-game. On enable it waits until miniGame is set, loads that game's asset
 * bundle, and reads one color string per step from its ColorGraphicsPrefab. Each step hands its
 * string to colorPanelContral to build the target colors, clears the drawing panels and keeps the
 * targets in nowAnswer. CheckAnswer compares what drawColorPanelContral reports with those targets
 * by index and calls Right or Wrong.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class ColorGraphicsMainContral : GameBaseContral
{
	public List<string> questionList;
	public DrawColorPanelContral drawColorPanelContral;
	public ColorPanelContral colorPanelContral;
	public List<ColorPanel> nowAnswer;
	public List<ColorPanel> nanswer;

	public AudioClip  tipClip;


	// Use this for initialization
	void OnEnable ()
	{
		InitContent ();

		type = MiniGameMainContral.Type.ColorGraphics;

		base.OnEnable ();
	}

	public override void CheckAnswer ()
	{

		///机选判定
		bool isRight = CheckIsRight ();

		if (isRight) {
			Right ();
		} else {
			Wrong ();
		}
	}

	/// <summary>
	/// For each target panel it finds the drawn panel with the same index: a different colorString
	/// returns false at once, and a match sets the result to true. Targets with no drawn
	/// counterpart are skipped, and an empty target list gives false. For example, targets {1:"2",
	/// 2:"3"} against drawn {1:"2", 2:"3"} give true, while drawn {1:"2", 2:"1"} give false.
	/// </summary>
	bool CheckIsRight ()
	{
		List<ColorPanel> tAnswers = drawColorPanelContral.getAnswers ();
		nanswer = tAnswers;
		bool tIsRight = false;

		///正确颜色遍历
		foreach (ColorPanel nCa in nowAnswer) {

			///答案颜色遍历
			foreach (ColorPanel aCa in tAnswers) {

				if (nCa.index == aCa.index) {
					if (nCa.colorString == aCa.colorString) {
						tIsRight = true;
					} else {
						tIsRight = false;
						return tIsRight;

					}
					break;
				}
			}
		}
		return tIsRight;
	}

	public override void Right ()
	{
		base.Right ();
	}

	public override void Wrong ()
	{
		base.Wrong ();
	}
	
	public override void InitContent ()
	{
		StartCoroutine ("WaitForGame");
	}

	IEnumerator WaitForGame ()
	{
		// Polls once per frame until miniGame has been assigned.
		while (miniGame == null) {
			yield return null;
		}
		// This object and the method name LoadFinish are passed to the download coroutine.
		StartCoroutine (downloadService.LoadMiniGameCoroutine (miniGame, gameObject, "LoadFinish"));

	

	}

	void LoadFinish ()
	{
		AssetBundle ab = assetBundleManager.getAssetBundle (SZUtil.getIntellectGameUrl (miniGame));
		// If the bundle is not available, no step is shown and no voice plays.
		if (ab != null) {
			GameObject go = (GameObject)ab.mainAsset;
			questionList = go.GetComponent<ColorGraphicsPrefab> ().indexs;
			totalStep = questionList.Count;
			ChangeStep (0);
			PlayVoice ();
		}
	}

	public override void ChangeStep (int i)
	{
		base.ChangeStep (i);




		// base.ChangeStep runs even for an index past the last step; only the local setup is
		// skipped then.
		if (i >= totalStep) {
			return;
		}

		colorPanelContral.colors = questionList [i];
		colorPanelContral.InitColors ();
		drawColorPanelContral.ClearDrawColor ();

		// Read after InitColors, so it holds this step's targets.
		nowAnswer = colorPanelContral.colorList;
	} 

	public void PlayVoice ()
	{
		audio.clip = tipClip;
		audio.Stop ();
		audio.Play ();
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
