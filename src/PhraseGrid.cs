/*
 * Fills a UIGrid with one PhraseButton per phrase of the character, one at a time. PlayAnim clears
 * the grid and starts AddToGrid. For each new tile, that coroutine waits for IsInit, then for the
 * tile's voice to finish and one more frame. After the last phrase it shows the sentence button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhraseGrid : GlobalBase  
{

    public UIGrid grid;

    public GameObject itemPrefab;

    private Character character;

    /// <summary>
    /// A value of zero means no width limit.
    /// </summary>
    public float maxWidth ;

    public SentenceButton sentenceButton;

    public Character Character
    { 
        get
        {
            return this.character; 
        }
        set 
        { 
            this.character = value;
            IsInit = true;
        }
    }



    public void Reset()
    {
        // Stops any AddToGrid that is still running so it does not keep adding tiles after the
        // grid is cleared.
        StopAllCoroutines();
        RemoveGrid();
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

    IEnumerator AddToGrid()
    {
        RemoveGrid();
        foreach (Phrase ph in character.Phrases)
        {

            if (maxWidth == 0)
            {

            }
            else if (grid.cellWidth * (grid.GetChildList().size + 1) > maxWidth)
            {
                yield break;
            }
            GameObject go = (GameObject)Instantiate(itemPrefab);
			Util.initGameObjectTransform(go,grid.gameObject);
            grid.Reposition();
			
            // Character has to be set before Phrase, because the Phrase setter reads the
            // character's source string.
            go.GetComponent<PhraseButton>().Character = character;
            go.GetComponent<PhraseButton>().Phrase = ph;
            while (!go.GetComponent<PhraseButton>().IsInit)
            {
                yield return null;
            }




            go.GetComponent<PhraseButton>().Show();
            while (go.audio != null && go.audio.isPlaying)
            {
                yield return null;
            }
            yield return null;
		}
        if (sentenceButton != null)
        {
            sentenceButton.Show();
        }
    }

    public void PlayAnim() 
    { 
        Reset();
        StartCoroutine("AddToGrid");
    }



	
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
