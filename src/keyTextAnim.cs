/*
 * Highlighted keyword inside a sentence: Start stores the label text and home position and
 * recolours the label with an NGUI colour tag, and PlayVoice plays its clip while the label grows
 * and drifts for the clip's length. The parent textAnim reads keyText while preparing the
 * sentence, and PlayVoice asks that parent to remove its pointer first.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class keyTextAnim : MonoBehaviour
{
	public string keyText;
	public UILabel keyLabel;
	public AnimationCurve textCurve = AnimationCurve.Linear( 0, 0, 1, 1.0f);
	public Vector3 keyPosition;
	
	public float x = 10f;
	public float y = 20f;
	public AudioClip voice;
	public string keyColorString = "ff0000";
	
	private GameObject zoomWindow;
	
	void Start(){
		// Plain text is kept before InitLabel wraps it in colour tags, so the parent can match the
		// untagged word in its sentence.
		keyText = keyLabel.text;
		keyPosition = this.transform.localPosition;
		InitLabel();
	}
	public void Reset()
	{
		if (GetComponent<TweenScale>() != null)
		{
			GetComponent<TweenScale>().enabled = false;
		}
		
		if (GetComponent<TweenPosition>() != null)
		{
			GetComponent<TweenPosition>().enabled = false;
		}
		
		transform.localScale = Vector3.one;
		transform.localPosition = keyPosition;
	}
	
	public void PlayTextAnim(float time)
	{
		Reset();
		
		TweenScale scale = TweenScale.Begin(gameObject,time,new Vector3(1.5f,1.5f, 1));
		// Ends x left of home and y - 10 above it; with the defaults x 10 and y 20 that is 10 left
		// and 10 up.
		TweenPosition position = TweenPosition.Begin(gameObject,time,new Vector3(keyPosition.x - x,keyPosition.y + y -10, 0 ));
		
		// Both tweens share textCurve, so growth and drift stay in step.
		scale.animationCurve = textCurve;
		position.animationCurve = textCurve;
	}
	
	void ShowZoom()
	{
		GameObject target = GetComponentInParent<CharacterSituationWindowContral>().gameObject;
		
		target.BroadcastMessage("MuteAll",SendMessageOptions.DontRequireReceiver);
		
		zoomWindow = GameObject.Instantiate(Resources.Load("Prefabs/Items/Character/SituationShowWindow")) as GameObject;
		zoomWindow.transform.parent = target.transform;
		zoomWindow.transform.localPosition = Vector3.zero;
		zoomWindow.transform.localScale = Vector3.one;
		
		Util.AddDepth(zoomWindow,Util.MaxDepth(target));
		
		zoomWindow.GetComponent<SituationShowWindow>().Show = voice.name;
		zoomWindow.GetComponent<SituationShowWindow>().clip = voice;
		zoomWindow.GetComponent<SituationShowWindow>().situationObj = target;
	}
	
	
	public void PlayVoice()
	{
		GetComponentInParent<textAnim>().DestroyPoint();
		audio.clip = voice;
		audio.Stop();
		audio.Play();
		
		PlayTextAnim(voice.length);
	}
	
	public void InitLabel()
	{
		GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
		keyLabel.SetFont(fontObject.GetComponent<UIFont>());
		keyLabel.color = Color.white;
		// NGUI colour markup: [ff0000]word[-] draws the word in that hex colour and then returns
		// to the previous colour.
		keyLabel.text = "[" + keyColorString +"]" + keyText + "[-]";
	}
	
	void OnEnable(){
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	
	
	}
}
