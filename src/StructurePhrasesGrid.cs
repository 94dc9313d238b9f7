/*
 * Builds a grid of up to four PhraseButtons from a character's phrases and can play them in order.
 * Setting Character clears the grid and rebuilds it straight away. PlayAll restarts
 * PlayAllCoroutine, which clicks each tile and waits for its audio to finish before moving on.
 * StopAll halts that sequence and every child AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StructurePhrasesGrid : MonoBehaviour 
{
    private Character character;

    public Character Character
    {
        get { return character; }
        set 
        { 
            character = value ;
            AddToGrid();
        }
    }
    public UIGrid grid;

    public GameObject itemPrefab;

    public void StopAll()
    {
        StopAllCoroutines();
        StopCoroutine("PlayAllCoroutine");
        // Includes inactive children, so even hidden tiles are silenced.
        AudioSource[] sources = GetComponentsInChildren<AudioSource>(true);
        Debug.Log(sources.Length);
        foreach (AudioSource s in sources)
        {
            s.Stop();
        }
    }

	public void RemoveGrid()
    {
        foreach (Transform tr in grid.GetChildList())
        {
            DestroyImmediate(tr.gameObject);
            grid.Reposition();
        }
        grid.Reposition();
    }


    void AddToGrid()
    {
        RemoveGrid();
        int n = 0;
        foreach (Phrase ph in character.Phrases)
        {
            // n is checked before each add, so at most four phrases are added (n = 0 to 3).
            // Phrases that AddItem skips still count toward the limit.
            if (n > 3) { return; }
            AddItem(ph);
			n++;
        }
    }

    void AddItem(Phrase phrase) 
    {
        if (phrase == null || phrase.Text == null || character == null || character.Source == null) { return; }
        GameObject go = (GameObject)Instantiate(itemPrefab);
        Util.initGameObjectTransform(go, grid.gameObject);
        // Raises the new tile's depth by the grid's current maximum so that it draws above what is
        // already there.
        Util.AddDepth(go, Util.MaxDepth(grid.gameObject));
        go.GetComponent<PhraseButton>().Character = character;
        // Character is set before Phrase because the Phrase setter needs the character's source
        // string.
        go.GetComponent<PhraseButton>().Phrase = phrase;
        grid.Reposition();
    }

    public void PlayAll()
    {
        StopAllCoroutines();
        StartCoroutine("PlayAllCoroutine");
    }

    IEnumerator PlayAllCoroutine()
    {
        foreach (Transform tr in grid.GetChildList())
        {
            tr.GetComponent<PhraseButton>().Click();
            // Waits for each tile's voice to end before clicking the next. The loop stops waiting
            // if the tile has been destroyed.
            while (tr != null && tr.audio.isPlaying)
            {
                yield return null;
            }
        }
    }
	
	void Start ()
    {
	
	}
	
	
	void Update () 
    {
	}
}
