/*
 * Shows a looked-up character's source text in a label whenever Data is assigned, and can report
 * its own GameObject to a receiver. InitMessageTarget stores the receiver and method name that
 * Send later passes to SendMessage.
 */
using UnityEngine;

public class CharacterShowOnly : MonoBehaviour {
    private string data;
    public UILabel label;
    private GameObject target;
    private string method;
    public CharacterStatistics characterStatistics;
    public RemoteDataManager remoteDataManager;
    public string Data
    {
        get { return data; }
        // Assigning an id starts the lookup at once, so label and remoteDataManager must already
        // be set before Data is assigned.
        set {
            data = value;
            ShowCharacter();
        }
    }
    
    public void InitMessageTarget(GameObject go, string methodString)
    {
        target = go;
        method = methodString;
    }


    public void Send() {

        if (target != null && method != string.Empty)
        {
            target.SendMessage(method, this.gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// If the query throws a UnityException, the error is logged and the label is blanked. A null
    /// result leaves whatever text the label already had.
    /// </summary>
    private void ShowCharacter()
    {
      
        DictCharacter character = null;
        try
        {
            character = remoteDataManager.QueryDictCharacterListById(data,gameObject,"ShowCharacter");
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            label.text = string.Empty;
            return;
        }

        if (character != null)
        {
            label.text = character.Source;
        }

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
