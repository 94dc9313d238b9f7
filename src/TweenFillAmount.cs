/*
 * NGUI tween that animates a UISprite's fill amount; OnUpdate blends linearly, so from 1 to 0 at
 * factor 0.25 gives 0.75.
 */
using UnityEngine;

/// <summary>
/// Tween the sprite's fill amount.
/// </summary>

public class TweenFillAmount : UITweener
{
	[Range(0f, 1f)]
	public float from = 1f;
	[Range(0f, 1f)]
	public float to = 1f;

	UISprite mSprite;

	public UISprite USprite
	{
		get
		{
			// The sprite is looked up once and cached; if absent, an error is logged, the tween
			// disables itself, and value then reads 0 and ignores writes.
			if (mSprite == null)
			{
				mSprite = GetComponent<UISprite>();
				
				if (mSprite == null)
				{
					Debug.LogError("TweenFillAmount needs an UISprite to work with", this);
					enabled = false;
				}
			}
			return mSprite;
		}
	}
	[System.Obsolete("Use 'value' instead")]
	public float fillAmount  { get { return this.value; } set { this.value = value; } }

	public float value
	{
		get
		{
			return (USprite != null) ? mSprite.fillAmount : 0f;
		}
		set
		{
			if (USprite != null)
			{
				mSprite.fillAmount = value;
			}
		}
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenFillAmount Begin (GameObject go, float duration, float targetAmount)
	{
		TweenFillAmount comp = UITweener.Begin<TweenFillAmount>(go, duration);
		// Starting from the current fill lets the tween continue from where the sprite stands.
		comp.from = comp.value;
		comp.to = targetAmount;
		return comp;
	}

	public override void SetStartToCurrentValue () { from = value; }
	public override void SetEndToCurrentValue () { to = value; }
}
