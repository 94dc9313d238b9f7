/*
 * A situation window that, half a second after each enable, plays its animation object and its own
 * audio clip. It also unmutes the situation objects when destroyed. Setting Show updates the
 * label, but assigning the public show field directly does not.
 */
using UnityEngine;

public class SituationShowWindow : MonoBehaviour   
{
    public string show;

    public string Show
    {
        get { return show; }
        set 
        { 
            show = value;
            label.text = show;
        }
    }

    public UILabel label;

    public AudioClip clip;

    public GameObject animObj;

    public GameObject situationObj;

    public void PlayAnim()
    {
        animObj.SendMessage("PlayAnim", SendMessageOptions.DontRequireReceiver);
        // Stopping first makes each enable restart the clip.
        audio.Stop();
        audio.clip = clip;
        audio.Play();
    }

    void OnDestroy()
    {
        // Sends MuteFalseAll through situationObj and all of its children. Objects without that
        // method are skipped.
        situationObj.BroadcastMessage("MuteFalseAll", SendMessageOptions.DontRequireReceiver);
    }
	void OnEnable ()
    {
        Invoke("PlayAnim", .5f);
	}

	void Start ()
    {
	
	}
	
	void Update ()
    {
        
	}
}
