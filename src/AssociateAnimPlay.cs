/*
 * Plays an animated character illustration in timed stages, synchronised with its voice clip.
 * PlayAnim starts PlayAnim_Voice, and each stage starts the next by name: Voice, Structure,
 * ToColor, ToBlack, White, Back. Starting them by name is what lets StopAllCor halt whichever
 * stage is running. Update keeps time as the seconds since the voice began, and the stages wait on
 * it against the offsets in resource.timeConfig. spriteRenderer holds the main frames and
 * whiteRenderer is an overlay, and their opacity is driven through TweenColor.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The audio property used throughout relies on this AudioSource being present.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AssociateAnimPlay : MonoBehaviour {

	/// <summary>
	/// Must be assigned before PlayAnim. The chain indexes timeConfig[0], and timeConfig[1] when
	/// structures exist. ToColor and White index the last entry of backSpriteList, so that list
	/// must not be empty.
	/// </summary>
	public AssociateResource resource = null;
	public SpriteRenderer spriteRenderer;
	public SpriteRenderer whiteRenderer;

	public float time;
	public float startTime;

	/// <summary>
	/// Frame rate for flip-book stages; at 5, each sprite shows for 0.2 s.
	/// </summary>
	public float framePerSec = 5;

	/// <summary>
	/// Stops every stage by name and snaps both renderers with zero-duration tweens: the main
	/// sprite becomes opaque and the overlay transparent.
	/// </summary>
	public void StopAllCor() {
		StopCoroutine("PlayAnim_Voice");
		StopCoroutine("PlayAnim_Structure");
		StopCoroutine("PlayAnim_ToColor");
		StopCoroutine("PlayAnim_ToBlack");
		StopCoroutine("PlayAnim_White");
		StopCoroutine("PlayAnim_Back");
		TweenColor.Begin(spriteRenderer.gameObject,0,new Color(1,1,1,1));
		TweenColor.Begin(whiteRenderer.gameObject,0,new Color(1,1,1,0));
	}	
	
	public void PlayAnim() {
		StopAllCor();
		StartCoroutine("PlayAnim_Voice");
	}

	public void OnEnable() {
		Init();
	}

	public void Show() {
		TweenColor.Begin(spriteRenderer.gameObject,0,new Color(1,1,1,0));
		TweenColor.Begin(spriteRenderer.gameObject,1,new Color(1,1,1,1));
	}

	/// <summary>
	/// Does nothing until a resource is set. Otherwise it shows the black sprite fully transparent,
	/// so that Show can fade it in.
	/// </summary>
	public void Init() {
		if(resource != null) {
			spriteRenderer.sprite = resource.blackSprite;
			whiteRenderer.sprite = null;
			TweenColor.Begin(spriteRenderer.gameObject,0,new Color(1,1,1,0));
		}
	}

	/// <summary>
	/// Fades the sprite out over one second after halting the stages and the voice.
	/// </summary>
	public void Hide() {
		StopAllCor();
		audio.Stop();
		TweenColor.Begin(spriteRenderer.gameObject,1,new Color(1,1,1,0));
	}

	/// <summary>
	/// Resetting time here, not only in Update, keeps the wait below from passing on a value left
	/// over from a previous run.
	/// </summary>
	IEnumerator PlayAnim_Voice() {
		time = 0;
		startTime = Time.time;
		audio.clip = resource.voice;
		audio.Stop();
		audio.Play();

		spriteRenderer.sprite = resource.blackSprite;
		whiteRenderer.sprite = null;

		while(time < resource.timeConfig[0]) {
			yield return null;
		}
		StartCoroutine("PlayAnim_Structure");
	}

	/// <summary>
	/// Without structure groups, the back frames simply flip at framePerSec. With groups, each
	/// group flips its sprites. After group 0 it holds until timeConfig[0]+[1], and after group 1
	/// until the sum of the first three entries, if present. For example, with {2,3,4} this stage
	/// starts at 2 s, group 0 holds until 5 s and group 1 until 9 s.
	/// </summary>
	IEnumerator PlayAnim_Structure() {
		if(resource.structureSpriteList == null || resource.structureSpriteList.Count == 0) {
			for(int i = 0; i < resource.backSpriteList.Count; i++) {
				spriteRenderer.sprite = resource.backSpriteList[i];
				yield return new WaitForSeconds(1.0f / framePerSec);
			}
		} else {
			for(int i = 0; i < resource.structureSpriteList.Count; i++) {
				AssociateResource.Structure structure = resource.structureSpriteList[i];
				foreach(Sprite s in structure.spriteList) {
					spriteRenderer.sprite = s;
					yield return new WaitForSeconds(1.0f / framePerSec);
				}
				if(i == 0) {
					while(time < resource.timeConfig[0] + resource.timeConfig[1]) {
						yield return null;
					}
				} else if(i == 1 && resource.timeConfig.Count > 2) {
					while(time < resource.timeConfig[0] + resource.timeConfig[1] + resource.timeConfig[2]) {
						yield return null;
					}
				}
			}
		}
		yield return new WaitForSeconds(2.0f);
		StartCoroutine("PlayAnim_ToColor");
	}

	IEnumerator PlayAnim_ToColor() {
		// The overlay takes the last back frame while the colour sprite fades in on the main
		// renderer.
		whiteRenderer.sprite = resource.backSpriteList[resource.backSpriteList.Count - 1];
		spriteRenderer.sprite = resource.colorSprite;
		TweenColor.Begin(spriteRenderer.gameObject,1,new Color(1,1,1,0));
		TweenColor.Begin(whiteRenderer.gameObject,1,new Color(1,1,1,0));
		TweenColor.Begin(spriteRenderer.gameObject,1,new Color(1,1,1,1));

		yield return new WaitForSeconds(4.0f);
		StartCoroutine("PlayAnim_ToBlack");
	}

	/// <summary>
	/// Cross-fades back: the overlay becomes opaque and the colour sprite fades out, both over one
	/// second.
	/// </summary>
	IEnumerator PlayAnim_ToBlack() {
		TweenColor.Begin(whiteRenderer.gameObject,1,new Color(1,1,1,1));
		TweenColor.Begin(spriteRenderer.gameObject,1,new Color(1,1,1,0));
		yield return new WaitForSeconds(2.0f);
		StartCoroutine("PlayAnim_White");
	}

	/// <summary>
	/// Flashes the overlay red, yellow, red at 0.5 s steps, hides it for 1.5 s, then repeats the
	/// flash. About 6 s in all.
	/// </summary>
	IEnumerator PlayAnim_White() {
		whiteRenderer.sprite = resource.whiteSprite;
		spriteRenderer.sprite = resource.backSpriteList[resource.backSpriteList.Count - 1];
		TweenColor.Begin(whiteRenderer.gameObject,0,new Color(1,1,1,1));
		TweenColor.Begin(spriteRenderer.gameObject,0,new Color(1,1,1,1));
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.color = Color.yellow;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.GetComponent<TweenColor>().enabled = false;
		TweenColor.Begin(whiteRenderer.gameObject,0,new Color(1,1,1,0));
		
		yield return new WaitForSeconds(1.5f);
		TweenColor.Begin(whiteRenderer.gameObject,0,new Color(1,1,1,1));
		TweenColor.Begin(spriteRenderer.gameObject,0,new Color(1,1,1,1));
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.color = Color.yellow;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.color = Color.red;
		yield return new WaitForSeconds(0.5f);
		whiteRenderer.GetComponent<TweenColor>().enabled = false;
		TweenColor.Begin(whiteRenderer.gameObject,0,new Color(1,1,1,0));
		StartCoroutine("PlayAnim_Back");
	}

	/// <summary>
	/// Plays the back frames in reverse, waits for the voice to finish, and after one more second
	/// leaves the colour sprite showing.
	/// </summary>
	IEnumerator PlayAnim_Back() {
		for(int i = resource.backSpriteList.Count - 1; i >= 0; i--) {
			spriteRenderer.sprite = resource.backSpriteList[i];
			yield return new WaitForSeconds(1.0f / framePerSec);
		}
		while(audio.isPlaying) {
			yield return null;
		}
		yield return new WaitForSeconds(1.0f);
		spriteRenderer.sprite = resource.colorSprite;
	}

	void Start() {

	}
	
	/// <summary>
	/// Feeds the timed waits in the stages above.
	/// </summary>
	void Update() {
		time = Time.time - startTime;
	}
}
