/*
 * Drives a Unity window that shows one character's stroke-writing assets in two panels and fills
 * in labels for its structure, radical, stroke count and reading or writing requirement. Setting
 * the Character property runs the whole chain. It stores the value through the base setter,
 * removes the write-sequence instances left in both panels, instantiates a fresh copy of the
 * character's asset bundle into each panel, recolours and re-layers it, fills the labels from the
 * left copy, marks the window initialised and records mission and study statistics. The inherited
 * `character` field and `IsInit` flag are the state shared across these steps. A separate phrase
 * block can be toggled open and closed, and it is closed again whenever a new character is set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using JsonFx.Json;

/// <summary>
/// Window controller derived from CharacterWindowBase. Both panels must carry a PlayWriteSequence
/// component whose initParent receives the instantiated asset, because AddAssetToLeft and
/// AddAssetToRight dereference it without a null check.
/// </summary>
public class CharacterStructureWindowContral : CharacterWindowBase
{
	
	
	/// <summary>
	/// Panel whose asset copy is drawn small in fixed black and red. The WriteSequenceWithStructrue
	/// found under it supplies the structure, radical and stroke values shown in the labels.
	/// </summary>
	public GameObject leftPanel;
	/// <summary>
	/// Panel whose asset copy is drawn slightly larger in the inspector colours writeBackColor and
	/// writeColor. Start moves it vertically to cancel the parent's offset.
	/// </summary>
	public GameObject rightPanel;
		
	
	[Tooltip("结构组成")]
	public UILabel structLabel;
	[Tooltip("部（部首）")]
	public UILabel bushouLabel;
	[Tooltip("笔划数")]
	public UILabel bihuaLabel;
	[Tooltip("显示要求")]
	public UILabel requireLabel;
	
	[Tooltip("对应的造字句板块")]
	public GameObject phrasesObj;
	/// <summary>
	/// Receives each new character from the setter and is stopped on every show and hide.
	/// ShowPhrases and HidePhrases call StopAll on it whenever phrasesObj is assigned, so the two
	/// are expected to be assigned together.
	/// </summary>
	public StructurePhrasesGrid phraseGrid;
		
	
	
	[Tooltip("结构组成")]
	public GameObject structLabelObj;
	[Tooltip("部（部首）")]
	public GameObject bushouLabelObj;
	[Tooltip("笔划数")]
	public GameObject bihuaLabelObj;
	
	
	/// <summary>
	/// Background stroke colour for the right panel's write sequence only. The left panel is always
	/// set to black.
	/// </summary>
	public Color writeBackColor = Color.white;
	/// <summary>
	/// Active stroke colour for the right panel's write sequence only. The left panel is always set
	/// to red.
	/// </summary>
	public Color writeColor = Color.green;
	
	/// <summary>
	/// Runs the base enable logic first, then opens the page-tracking span for this window.
	/// </summary>
	public override void OnEnable(){
		base.OnEnable();
		
		Debug.Log(5);
		
		// This page name must match the one passed to PageEnd in OnDestroy so that the begin and
		// end calls pair up.
		ExternalInterfaceUtil.PageBegin("结构识字");
		
	}
	
	/// <summary>
	/// Runs the base teardown, then closes the page-tracking span opened in OnEnable with the same
	/// page name.
	/// </summary>
	public override void OnDestroy(){
		base.OnDestroy();
		ExternalInterfaceUtil.PageEnd("结构识字");
	}
	
	/// <summary>
	/// One-time layout adjustment followed by closing the phrase block, so the window starts with
	/// phrases hidden.
	/// </summary>
	void Start(){
		
		var rightLp = rightPanel.transform.localPosition;
		var lp = transform.parent.localPosition;
		// Subtracts the parent's local y from the right panel's local y, leaving x and z
		// unchanged. For example, a right panel at y 100 under a parent at y 40 ends up at y 60.
		// This runs once per Start, so it does not build up across character changes.
		rightPanel.transform.localPosition = new Vector3(rightLp.x,rightLp.y - lp.y,rightLp.z);
		
		// Makes sure the phrase block starts closed and its grid is stopped, even before any
		// character is assigned.
		HidePhrases();
	}
	
	/// <summary>
	/// The getter returns the inherited `character` field. The setter rebuilds both panels for the
	/// new character.
	/// </summary>
	public override Character Character {
        get {
            return character;
        }
        set {
            // Must run first. The later steps, AddAssetToLeft, AddAssetToRight and the mission
            // update, read the `character` field rather than `value`, so they rely on the base
            // setter having stored the new character.
            base.Character = value;
			
			// Hands the new character to the phrase grid before the block is closed, so the next
			// ShowPhrases opens with the current character's data.
			if(phraseGrid != null) phraseGrid.Character = value;
			
			// Any open phrase block is closed whenever the character changes.
			HidePhrases();
			
			if(requireLabel != null)
			{
				// The lookup is keyed by the character id together with the student's configured
				// JuniorBid, so the same character can give a different requirement under another
				// configuration.
				var dictcharacter = getDBManager().FindDictCharacterByKey(value.Id, getStudentInfoManager().StudentConfig.JuniorBid);
				// Only the exact string "1" selects the two-part label. A missing record, or any
				// other IsWrite value including an empty one, falls through to the shorter label.
				if(dictcharacter != null && dictcharacter.IsWrite == "1")
				{
					requireLabel.text = "会读、会写";
				}else{
					requireLabel.text = "会读";
				}
			}
			
			
			// The old left instance is captured before anything new is added. Later,
			// GetComponentInChildren must find only the freshly instantiated copy.
			var leftWriteSequence = leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>();
			
			// The right panel is activated before the search. GetComponentInChildren without
			// includeInactive skips inactive objects, so an old instance under an inactive panel
			// would otherwise not be found and would not be removed.
			rightPanel.SetActive(true);
			
			var rightWriteSequence = rightPanel.GetComponentInChildren<WriteSequenceWithStructrue>();
			
			if(leftWriteSequence != null){
				// DestroyImmediate is used because Destroy defers removal to the end of the frame.
				// With Destroy, the old instance would still be found by the
				// GetComponentInChildren lookups in AddAssetToLeft and AddAssetToRight later in
				// this same call.
				DestroyImmediate(leftWriteSequence.gameObject);
			}
				
			if(rightWriteSequence != null){
				DestroyImmediate(rightWriteSequence.gameObject);
			}
			
			// AddAssetToLeft also fills the structure, radical and stroke labels, so those labels
			// always reflect the left panel's copy.
			AddAssetToLeft();
			AddAssetToRight();
			
			// The flag is set only after both assets are in place and configured, and PlayAnim
			// comes after it. The PlayAnimCoroutine override waits on isAllInit before finishing.
			IsInit = true;
			PlayAnim();
			
			// Records a write-type mission update for this character id. It runs on every
			// assignment, including repeated assignment of the same character.
			getMissionManager().UpdateMission(MissionManager.Type.write,new string[]{ character.Id });
			// Adds a studyCount statistic for this character with the extra argument 0, again on
			// every assignment.
			getStudentStatisticsManager().AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
        }
    }
	
	/// <summary>
	/// Toggles the phrase block based on its ViewBase.isShow flag. It does nothing when phrasesObj
	/// is unassigned.
	/// </summary>
	public void ShowOrHidePhrases(){
		if(phrasesObj == null){
			return;
		}
		
		if(phrasesObj.GetComponent<ViewBase>().isShow){
			HidePhrases();
		}else{
			ShowPhrases();
		}		
	}
	
	/// <summary>
	/// Stops the grid before sending Show, so the block opens from a stopped state.
	/// DontRequireReceiver means no error is logged if nothing on phrasesObj handles Show.
	/// </summary>
	private void ShowPhrases(){
		if(phrasesObj == null){
			return;
		}
		phraseGrid.StopAll();
		phrasesObj.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Sends Close first and then stops the grid, the reverse of ShowPhrases. The grid ends up
	/// stopped after either call. DontRequireReceiver suppresses the missing-receiver error.
	/// </summary>
	private void HidePhrases(){
		if(phrasesObj == null){ 
			return;
		}
		phrasesObj.SendMessage("Close",SendMessageOptions.DontRequireReceiver);
		phraseGrid.StopAll();
		
	}
	
	
	/// <summary>
	/// Sends PlayAnim to the structure label object. Without DontRequireReceiver, Unity logs an
	/// error when no component on that object has a PlayAnim method.
	/// </summary>
	private void ShowstructLabelObj(){
		structLabelObj.SendMessage("PlayAnim");
	}
	
	/// <summary>
	/// Same as ShowstructLabelObj, but for the radical label object.
	/// </summary>
	private void ShowbushouLabelObj(){
		bushouLabelObj.SendMessage("PlayAnim");
	}
			
	/// <summary>
	/// Same as ShowstructLabelObj, but for the stroke-count label object.
	/// </summary>
	private void ShowbihuaLabelObj(){
		bihuaLabelObj.SendMessage("PlayAnim");
	}
	
	/// <summary>
	/// Instantiates a new copy of the character's writing asset into the left panel, styles it and
	/// fills the three info labels from it. Call it only after the old left instance has been
	/// destroyed, because every lookup below takes the first WriteSequenceWithStructrue found under
	/// leftPanel.
	/// </summary>
	private void AddAssetToLeft()
	{
		// The bundle is looked up by the URL SZUtil builds from the current `character` field. The
		// bundle's main asset must be a GameObject, because the `as` cast below yields null for
		// any other type.
		var assetbundle = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterWriteUrl(character));
		var asset = GameObject.Instantiate(assetbundle.mainAsset) as GameObject;
		
		// The asset is placed under the PlayWriteSequence component's initParent, and its local
		// position and rotation are reset so it sits at that parent's origin.
		asset.transform.parent = leftPanel.GetComponent<PlayWriteSequence>().initParent.transform;
		asset.transform.localPosition = Vector3.zero;
		asset.transform.localRotation = Quaternion.identity;
		// The left copy is scaled to 0.4, against 0.5 on the right, so it is drawn smaller than
		// the right-hand copy.
		asset.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		
		
		// Passing true includes inactive sprites, so parts that start hidden are also moved up
		// when they appear later.
		var uiSprits = asset.GetComponentsInChildren<UI2DSprite>(true);
		// The offset is read once, after the asset has been parented, and added to each sprite's
		// own depth. This keeps the relative order inside the asset. For example, with an offset
		// of 10, sprites at depths 1 and 3 become 11 and 13.
		var depth = Util.MaxDepth(leftPanel);
		foreach(var uiSprite in uiSprits){
			uiSprite.depth = uiSprite.depth + depth;
		}
		
		// Fixed colours for the left copy. Unlike the right panel, these are not configurable from
		// the inspector.
		leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().backColor = Color.black;
		leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().writeColor = Color.red;
		
		// The three labels are filled from the instance just added. This is why the old instance
		// has to be gone before this method runs.
		structLabel.text = leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().structureType.ToString();
		// The radical enum value is turned into its member name, and GetRadicalString then maps
		// that name to the displayed form.
		bushouLabel.text = GetRadicalString(leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().radical.ToString());
		bihuaLabel.text = leftPanel.GetComponentInChildren<WriteSequenceWithStructrue>().comboCounts.ToString();
		
		// The character is handed to the panel's PlayWriteSequence only after the asset is
		// parented and configured under it.
		leftPanel.GetComponent<PlayWriteSequence>().Character = this.Character;
	}
	
	/// <summary>
	/// Does the same as AddAssetToLeft for the right panel, with three differences: a 0.5 scale,
	/// the inspector colours writeBackColor and writeColor, and no label updates.
	/// </summary>
	private void AddAssetToRight()
	{
		var assetbundle = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterWriteUrl(character));
		var asset = GameObject.Instantiate(assetbundle.mainAsset) as GameObject;
		
		asset.transform.parent = rightPanel.GetComponent<PlayWriteSequence>().initParent.transform;
		asset.transform.localPosition = Vector3.zero;
		asset.transform.localRotation = Quaternion.identity;
		asset.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		
		var uiSprits = asset.GetComponentsInChildren<UI2DSprite>(true);
		// Same depth shift as on the left, but using the right panel's MaxDepth.
		var depth = Util.MaxDepth(rightPanel);
		foreach(var uiSprite in uiSprits){
			uiSprite.depth = uiSprite.depth + depth;
		}

		// The right copy takes its colours from the inspector fields. Changing those fields
		// affects only characters assigned afterwards.
		rightPanel.GetComponentInChildren<WriteSequenceWithStructrue>().backColor = writeBackColor;
		rightPanel.GetComponentInChildren<WriteSequenceWithStructrue>().writeColor = writeColor;
		
		
		rightPanel.GetComponent<PlayWriteSequence>().Character = this.Character;
	}
		
	
	/// <summary>
	/// Yields one frame at a time until isAllInit reports true, then ends without further work. If
	/// isAllInit never becomes true, the coroutine keeps running every frame.
	/// </summary>
	public override IEnumerator PlayAnimCoroutine()
    {
		while(!isAllInit()){
			yield return null;
		}
				
	}
	
	/// <summary>
	/// Maps a radical enum member name to the text "&lt;glyph&gt; 部(&lt;name&gt;)" by testing the
	/// name against each member in turn, and returns at the first match. Several names share one
	/// glyph. For example, both 十 and 十字头 produce "十 部(...)", but the name in brackets keeps them
	/// apart. The comparison is an exact, case-sensitive string match.
	/// </summary>
	private string GetRadicalString(string radical){
		if(radical.Equals(WriteSequenceWithStructrue.Radical.横.ToString())){
			// Worked example: a radical named 横 yields the display text "一 部(横)".
			return "一 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.竖.ToString())){
			return "丨 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.撇.ToString())){
			return "丿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.点.ToString())){
			return "丶 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.折.ToString())){
			return "乛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.十.ToString())){
			return "十 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.十字头.ToString())){
			return "十 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.偏厂儿.ToString())){
			return "厂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.厂.ToString())){
			return "厂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.三框儿.ToString())){
			return "匚 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.卜.ToString())){
			return "卜 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.上字头.ToString())){
			return "├ 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.刀.ToString())){
			return "刀 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.刀字旁.ToString())){
			return "刀 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.立刀旁.ToString())){
			return "刂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.同字框.ToString())){
			return "冂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.单立人.ToString())){
			// Worked example: the member 单立人 yields "亻 部(单立人)". Side-form names map to the side
			// form, not to the full character.
			return "亻 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.反字旁.ToString())){
			return "鼍 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.八.ToString())){
			return "八 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.八字头.ToString())){
			return "八 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.八字底.ToString())){
			return "八 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.八字头.ToString())){
			return "丷 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.人.ToString())){
			return "人 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.人字头.ToString())){
			return "人 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.入.ToString())){
			return "入 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.包字头.ToString())){
			return "勹 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.斜刀头.ToString())){
			return "⺈ 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.儿.ToString())){
			return "儿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.儿字底.ToString())){
			return "儿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.匕字旁.ToString())){
			return "匕 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.几.ToString())){
			return "几 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.点横.ToString())){
			return "亠 部(" + radical  + ")";
		}
		// The parenthesised part always repeats the incoming name unchanged, so the label shows
		// both the glyph and the member name.
		if(radical.Equals(WriteSequenceWithStructrue.Radical.两点水.ToString())){
			return "冫 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.秃宝盖.ToString())){
			return "冖 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.言.ToString())){
			return "言 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.言字旁.ToString())){
			return "讠 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.单耳旁.ToString())){
			return "卩 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.左耳旁.ToString())){
			return "阝 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.右耳旁.ToString())){
			return "阝 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.力.ToString())){
			return "力 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.力字旁.ToString())){
			return "力 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.又.ToString())){
			return "又 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.又字旁.ToString())){
			return "又 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.私字儿.ToString())){
			return "厶 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.干.ToString())){
			return "干 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.干字旁.ToString())){
			return "干 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.工.ToString())){
			return "工 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.工字旁.ToString())){
			return "工 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.土.ToString())){
			return "土 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.提土旁.ToString())){
			return "土 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.土字底.ToString())){
			return "土 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.士.ToString())){
			return "士 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.士字头.ToString())){
			return "士 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.草字头.ToString())){
			return "艹 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.大.ToString())){
			return "大 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.大字头.ToString())){
			return "大 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.提手旁.ToString())){
			return "扌 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.寸字旁.ToString())){
			return "寸 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.式字框.ToString())){
			return "弋 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.小.ToString())){
			return "小 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.小字头.ToString())){
			return "小 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.光字头.ToString())){
			return "黼 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.口.ToString())){
			return "口 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.口字旁.ToString())){
			return "口 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.国字框.ToString())){
			return "口 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.巾.ToString())){
			return "巾 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.巾字旁.ToString())){
			return "巾 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.山.ToString())){
			return "山 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.山字旁.ToString())){
			return "山 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.双立人.ToString())){
			return "彳 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.三撇儿.ToString())){
			return "彡 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.反犬旁.ToString())){
			return "犭 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.夕.ToString())){
			return "夕 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.夕字旁.ToString())){
			return "夕 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.折文儿.ToString())){
			return "夂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.食字旁.ToString())){
			return "饣 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.将字旁.ToString())){
			return "丬 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.广.ToString())){
			return "广 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.广字旁.ToString())){
			return "广 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.门.ToString())){
			return "门 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.门字框.ToString())){
			return "门 部(" + radical  + ")";
		}
		// Worked example: 三点水 gives "氵 部(三点水)", while the plain 水 member further down gives "水
		// 部(水)".
		if(radical.Equals(WriteSequenceWithStructrue.Radical.三点水.ToString())){
			return "氵 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.竖心旁.ToString())){
			return "忄 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.宝盖头.ToString())){
			return "宀 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.走之底.ToString())){
			return "辶 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.横山.ToString())){
			return "彐 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.尸字头.ToString())){
			return "尸 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.已.ToString())){
			return "已 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.巳.ToString())){
			return "巳 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.弓.ToString())){
			return "弓 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.弓字旁.ToString())){
			return "弓 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.女.ToString())){
			return "女 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.女字旁.ToString())){
			return "女 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.出字头.ToString())){
			return "屮 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.子.ToString())){
			return "子 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.子字旁.ToString())){
			return "子 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.绞丝旁.ToString())){
			return "纟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.飞.ToString())){
			return "飞 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.马.ToString())){
			return "马 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.马字旁.ToString())){
			return "马 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.三拐儿.ToString())){
			return "巛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.王.ToString())){
			return "王 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.王字旁.ToString())){
			return "王 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.无.ToString())){
			return "无 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.老字头.ToString())){
			return "耂 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.木.ToString())){
			return "木 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.木字旁.ToString())){
			return "木 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.木字底.ToString())){
			return "朩 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.支.ToString())){
			return "支 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.支字旁.ToString())){
			return "支 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.犬.ToString())){
			return "犬 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.犬字旁.ToString())){
			return "犬 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.歹字旁.ToString())){
			return "歹 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.车.ToString())){
			return "车 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.牙.ToString())){
			return "牙 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.牙字旁.ToString())){
			return "牙 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.戈字旁.ToString())){
			return "戈 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.比.ToString())){
			return "比 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.止.ToString())){
			return "止 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.止字旁.ToString())){
			return "止 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.日.ToString())){
			return "日 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.日字旁.ToString())){
			return "日 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.曰字部.ToString())){
			return "曰 部(" + radical  + ")";
		}
		// Plain-character members such as 水 map to the same character as both glyph and name, as
		// in "水 部(水)".
		if(radical.Equals(WriteSequenceWithStructrue.Radical.水.ToString())){
			return "水 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.贝.ToString())){
			return "贝 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.贝字旁.ToString())){
			return "贝 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.见.ToString())){
			return "见 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.见字旁.ToString())){
			return "见 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.牛.ToString())){
			return "牛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.牛字旁.ToString())){
			return "牛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.手.ToString())){
			return "手 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.看字部.ToString())){
			return "齄 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.气.ToString())){
			return "气 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.毛.ToString())){
			return "毛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.反文旁.ToString())){
			return "攵 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.长.ToString())){
			return "长 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.片.ToString())){
			return "片 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.斤字旁.ToString())){
			return "斤 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.爪.ToString())){
			return "爪 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.爪字旁.ToString())){
			return "爪 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.爪字头.ToString())){
			return "爫 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.父.ToString())){
			return "父 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.父字头.ToString())){
			return "父 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.月.ToString())){
			return "月 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.月字旁.ToString())){
			return "月 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.胖月儿.ToString())){
			return "冃 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.欠字旁.ToString())){
			return "欠 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.风.ToString())){
			return "风 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.文.ToString())){
			return "文 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.方.ToString())){
			return "方 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.方字旁.ToString())){
			return "方 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.火.ToString())){
			return "火 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.火字旁.ToString())){
			return "火 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.斗.ToString())){
			return "斗 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.四点底.ToString())){
			return "灬 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.户.ToString())){
			return "户 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.户字头.ToString())){
			return "户 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.示.ToString())){
			return "示 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.示字旁.ToString())){
			return "礻 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.心.ToString())){
			return "心 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.心字底.ToString())){
			return "心 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.玉.ToString())){
			return "玉 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.甘.ToString())){
			return "甘 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.甘字头.ToString())){
			return "甘 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.石.ToString())){
			return "石 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.石字旁.ToString())){
			return "石 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.龙.ToString())){
			return "龙 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.业.ToString())){
			return "业 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.目.ToString())){
			return "目 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.目字旁.ToString())){
			return "目 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.田.ToString())){
			return "田 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.田字旁.ToString())){
			return "田 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.四字头.ToString())){
			return "罒 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.金.ToString())){
			return "金 部(" + radical  + ")";
		}
		// 金 and 金字旁 show different glyphs: 金 for the full form and 钅 for the side form.
		if(radical.Equals(WriteSequenceWithStructrue.Radical.金字旁.ToString())){
			return "钅 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.生.ToString())){
			return "生 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.矢字旁.ToString())){
			return "矢 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.禾.ToString())){
			return "禾 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.禾字旁.ToString())){
			return "禾 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.白.ToString())){
			return "白 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.白字旁.ToString())){
			return "白 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.瓜.ToString())){
			return "瓜 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鸟.ToString())){
			return "鸟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鸟字旁.ToString())){
			return "鸟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.病字旁.ToString())){
			return "疒 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.立.ToString())){
			return "立 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.立字旁.ToString())){
			return "立 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.穴宝盖.ToString())){
			return "穴 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.衣.ToString())){
			return "衣 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.衣字部.ToString())){
			return "衣 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.衣字旁.ToString())){
			return "衤 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.楚字部.ToString())){
			return "疋 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.皮.ToString())){
			return "皮 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.母.ToString())){
			return "母 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.登字头.ToString())){
			return "癶 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.矛字部.ToString())){
			return "矛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.耳.ToString())){
			return "耳 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.耳字旁.ToString())){
			return "耳 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.臣字旁.ToString())){
			return "臣 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.西.ToString())){
			return "西 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.西字头.ToString())){
			return "覀 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.页字旁.ToString())){
			return "页 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.至.ToString())){
			return "至 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.至字旁.ToString())){
			return "至 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.虎字头.ToString())){
			return "虍 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.虫.ToString())){
			return "虫 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.虫字旁.ToString())){
			return "虫 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.肉.ToString())){
			return "肉 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.舌.ToString())){
			return "舌 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.舌字旁.ToString())){
			return "舌 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.竹.ToString())){
			return "竹 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.竹字头.ToString())){
			return "⺮ 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.自.ToString())){
			return "自 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.自字部.ToString())){
			return "自 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.血.ToString())){
			return "血 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.舟.ToString())){
			return "舟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.舟字旁.ToString())){
			return "舟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.色.ToString())){
			return "色 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.齐.ToString())){
			return "齐 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.羊.ToString())){
			return "羊 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.羊字头.ToString())){
			return "⺷ 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.撇尾羊.ToString())){
			return "⺶ 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.米.ToString())){
			return "米 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.米字旁.ToString())){
			return "米 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.羽.ToString())){
			return "羽 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.麦.ToString())){
			return "麦 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.走.ToString())){
			return "走 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.走字旁.ToString())){
			return "走 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.豆.ToString())){
			return "豆 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.里.ToString())){
			return "里 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.里字部.ToString())){
			return "里 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.足.ToString())){
			return "足 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.足字旁.ToString())){
			return "足 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.身.ToString())){
			return "身 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.谷.ToString())){
			return "谷 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.龟.ToString())){
			return "龟 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.角.ToString())){
			return "角 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.辛.ToString())){
			return "辛 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.青.ToString())){
			return "青 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.雨.ToString())){
			return "雨 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.雨字头.ToString())){
			return "雨 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.非.ToString())){
			return "非 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.齿.ToString())){
			return "齿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.虎.ToString())){
			return "虎 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鱼.ToString())){
			return "鱼 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鱼字旁.ToString())){
			return "鱼 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.革字旁.ToString())){
			return "革 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.面.ToString())){
			return "面 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.香.ToString())){
			return "香 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.食.ToString())){
			return "食 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.音.ToString())){
			return "音 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.黄.ToString())){
			return "黄 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.麻.ToString())){
			return "麻 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.黑.ToString())){
			return "黑 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鼓.ToString())){
			return "鼓 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鼻.ToString())){
			return "鼻 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.凵.ToString())){
			return "凵 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.建字旁.ToString())){
			return "廴 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.寸.ToString())){
			return "寸 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.己.ToString())){
			return "己 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.殳.ToString())){
			return "殳 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.瓦.ToString())){
			return "瓦 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.车字旁.ToString())){
			return "车 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.戈.ToString())){
			return "戈 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.水字底.ToString())){
			return "氺 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.皿字底.ToString())){
			return "皿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.矢.ToString())){
			return "矢 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.而.ToString())){
			return "而 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.页.ToString())){
			return "页 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.缶.ToString())){
			return "缶 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.糸字底.ToString())){
			return "糸 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.酉字旁.ToString())){
			return "酉 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.身字旁.ToString())){
			return "身 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.豹字旁.ToString())){
			return "豸 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.卓字旁.ToString())){
			return "卓 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.隹.ToString())){
			return "隹 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.革.ToString())){
			return "革 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.首.ToString())){
			return "首 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.高.ToString())){
			return "高 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鹿.ToString())){
			return "鹿 部(" + radical  + ")";
		}
		if(radical.Equals(WriteSequenceWithStructrue.Radical.鼠.ToString())){
			return "鼠 部(" + radical  + ")";
		}
		// The `self` member does not use a fixed glyph. It places the current character's Source
		// in both positions, so the result depends on the `character` field rather than on the
		// radical name.
		if(radical.Equals(WriteSequenceWithStructrue.Radical.self.ToString())){
			return character.Source + " 部(" + character.Source  + ")";
		}
		
        // Reached when no member name matches. The radical label is then set to an empty string,
        // so a new enum member needs its own branch here to show anything.
        return string.Empty;
    }
}
