// Replacement of the NGUI user-interface library: the widgets, button bases and tweens that the game uses.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>Gets NGUI's OnPress and OnClick messages.</summary>
public class UIButtonColor : MonoBehaviour
{
}

/// <summary>
/// Empty in this stub, as UIButtonColor is; NGUI's UIButtonColor and UIButton tint the widget on
/// hover and press, and UIButton also calls its onClick delegates.
/// </summary>
public class UIButton : UIButtonColor
{
}

public class EventDelegate
{
}

/// <summary>A playing tween runs its factor from 0 to 1 (1 to 0 reversed) over duration seconds, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float factor;
	int direction = 1;

	public void ResetToBeginning()
	{
		factor = direction > 0 ? 0 : 1;
		Apply(factor);
	}

	public void PlayForward() { Play(1); }
	public void PlayReverse() { Play(-1); }

	void Play(int dir)
	{
		direction = dir;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Apply(factor);
		if (factor == (direction > 0 ? 1 : 0)) enabled = false;
	}

	protected abstract void Apply(float f);
}

public class TweenAlpha : UITweener
{
	/// <summary>
	/// Apply only stores value here; NGUI's TweenAlpha writes it to the widget's alpha.
	/// </summary>
	public float from = 0, to = 1, value;
	protected override void Apply(float f) { value = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white, value;
	protected override void Apply(float f) { value = Color.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}
