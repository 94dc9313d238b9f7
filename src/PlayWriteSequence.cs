/*
 * Drives one of two writing panels, chosen by panelType, and forwards playback requests to the
 * WriteSequenceWithStructrue in its children. Setting Character runs InitPanel. A Show panel
 * starts the full structured playback half a second later. A Write panel prepares its Write area
 * and, when it has an animation, rewinds it and hides itself. ShowWrite and HideWirte then open
 * and close the Write panel, and ShowWrite silences the linked Show panel first.
 */
using UnityEngine;

public class PlayWriteSequence : MonoBehaviour   
{

    public WritePanelType panelType;

   	/// <summary>
   	/// The Show panel whose playback is stopped and reset when this Write panel opens.
   	/// </summary>
   	public PlayWriteSequence showPanel;
   
    private Character character;

    public AnimBase animBase;

    /// <summary>
    /// The parent that CharacterStructureWritePanelContral attaches the instantiated stroke asset
    /// to.
    /// </summary>
    public GameObject initParent;

    public Character Character
    {
        get { return character; }
        set { character = value; InitPanel(); }
    }

    void OnEnable()
    {
    }

    void InitPanel()
    {
        if (panelType == WritePanelType.Show)
        {
            // Invoke calls the method by name, so renaming PlayAllCombosWithStruct would quietly
            // stop the playback.
            Invoke("PlayAllCombosWithStruct", .5f);
        }
        else if(panelType==WritePanelType.Write)
        {
            InitWrite();
            if (animBase != null) 
            {
                animBase.ResetToStart();
                // The panel stays hidden until ShowWrite activates it. It is only hidden when an
                // animation exists to bring it back.
                gameObject.SetActive(false);
            }
        }

    }

   
    void InitWrite()
    {
        GetComponentInChildren<Write>().InitRect(character);
    }

    public void ResetCombos()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            // Messages sent with DontRequireReceiver do nothing if the target has no method of
            // that name.
            GetComponentInChildren<WriteSequenceWithStructrue>().gameObject.SendMessage("ResetWrite", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void EndAll()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            GetComponentInChildren<WriteSequenceWithStructrue>().gameObject.SendMessage("EndAllCoroutine", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ShowWrite()
    {
        if (panelType == WritePanelType.Write)
        {
            // This needs showPanel and animBase to be assigned for a Write panel.
            showPanel.GetComponentInChildren<WriteSequenceWithStructrue>().StopAllCoroutines();
            showPanel.ResetCombos();
            gameObject.SetActive(true);
            animBase.PlayAnim();
            
        }
    }

    public void HideWirte()
    {
        if (panelType == WritePanelType.Write)
        {
            GetComponentInChildren<Write>().ClearWrite();
            // Plays the opening animation in reverse. The panel is not deactivated here.
            animBase.PlayBackAnim();
        }
    }
	
    public void DisableSelf()
    {
        gameObject.SetActive(false);
    }

    public void PlayAllCombosWithStruct()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            GetComponentInChildren<WriteSequenceWithStructrue>().SendMessage("PlayAll", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void PlayAllCombos()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            GetComponentInChildren<WriteSequenceWithStructrue>().SendMessage("PlayAllCombosWithoutStruct", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void PlayCombosStep()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            // Unlike the message-based forwards, this call and PlayCombosStart are made directly
            // on the component.
            GetComponentInChildren<WriteSequenceWithStructrue>().PlayCombos();
        }
    }

    public void PlayComboToNextStep()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            GetComponentInChildren<WriteSequenceWithStructrue>().PlayCombosStart();
        }
    }

    public void PlayFirstCombo()
    {
        if (GetComponentInChildren<WriteSequenceWithStructrue>() != null)
        {
            GetComponentInChildren<WriteSequenceWithStructrue>().SendMessage("PlayCombosToStart", SendMessageOptions.DontRequireReceiver);
        }
    }

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    /// <summary>
    /// Show plays demonstrations, and Write takes the user's handwriting.
    /// </summary>
    public enum WritePanelType
    {
        Show,
        Write
    }
}
