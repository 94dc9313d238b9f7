/*
 * Builds a character's writing panel and runs its intro in a fixed order. Setting Character
 * replaces the stroke asset and clears any handwriting. It then plays an intro animation that
 * calls PlaySound by name when it finishes. PlaySound plays the character's voice, and
 * WaitForSound polls each frame until it ends. PlayCombo then asks the PlayWriteSequence to play
 * the first combo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterStructureWritePanelContral :CharacterWindowBase 
{ 
   	public AnimBase amim;
    
    public Color writeBackColor = Color.white;

    public Color writeColor = Color.green ;

    public override Character Character
    {
        get { return character;}
        // The old WriteSequenceWithStructrue object must be destroyed immediately, before
        // AddAsset, because AddAsset finds the new one with GetComponentInChildren and could
        // otherwise set colours on the stale copy.
        set { 
            base.Character = value;
            WriteSequenceWithStructrue ws = GetComponentInChildren<WriteSequenceWithStructrue>();
            if (ws != null) { DestroyImmediate(ws.gameObject); }
            AddAsset();
            if (GetComponentInChildren<Write>() != null)
            {
                GetComponentInChildren <Write >().ClearWrite ();
            }
            IsInit = true;

            amim.callWhenFinish = "PlaySound";
            amim.eventReciver = gameObject;
            amim.PlayAnim();

        }
    }
   
    private void PlaySound()
    {
        // Stops any earlier WaitForSound so that a repeated intro does not fire PlayCombo twice.
        StopAllCoroutines();
        AssetBundle b = getAssetBundleManager().getAssetBundle(SZUtil.getCharacterVoiceUrl(character));
        if (b != null)
        {
            GameObject asset = (GameObject)b.mainAsset;
            audio.clip = asset.GetComponent<CharacterExtend>().voice;
        }
        else
        {
            // With no voice bundle the clip is null, so WaitForSound moves on to the combo once
            // isPlaying reads false.
            audio.clip = null;
        }
        audio.Play();
        StartCoroutine("WaitForSound");
    }


    IEnumerator WaitForSound()
    {
        while (audio.isPlaying)
        {
            yield return null;
        }
        PlayCombo();
    }

    void PlayCombo()
    {
        if (GetComponentInChildren<PlayWriteSequence>() != null)
        {
            GetComponentInChildren<PlayWriteSequence>().PlayFirstCombo();
        }
    }

    void AddAsset()
    {
        GameObject g = (GameObject)Instantiate(getAssetBundleManager().getAssetBundle(SZUtil.getCharacterWriteUrl(character)).mainAsset);
        // The stroke asset hangs under the PlayWriteSequence's initParent on this same object, at
        // half scale.
        g.transform.parent = GetComponent<PlayWriteSequence>().initParent.transform;
        g.transform.localPosition = Vector3.zero;
        g.transform.localRotation = Quaternion.identity;
        g.transform.localScale = new Vector3(.5f, .5f, .5f);

        UI2DSprite[] sprs = g.GetComponentsInChildren<UI2DSprite>(true);

        // Shifts every sprite in the asset, inactive ones included, above the panel's current
        // widgets. For example, with a max depth of 10 a sprite at depth 2 ends at 12.
        int maxDepth = Util.MaxDepth(gameObject);

        foreach (var item in sprs)
        {
            item.depth += maxDepth;
        }


        GetComponentInChildren<WriteSequenceWithStructrue>().backColor = writeBackColor;
        GetComponentInChildren<WriteSequenceWithStructrue>().writeColor = writeColor;
        // This must come last, because setting Character on PlayWriteSequence starts its panel
        // setup against the asset that was just added.
        GetComponent<PlayWriteSequence>().Character = Character;
    }

	
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
	
}
