// Stand-in for the NGUI widgets, buttons, slider and tweeners that the game's scripts use (global
// namespace, as in the kit). Own code, written from the scripts' calls: widgets hold what they would
// show, tweens advance on the engine's frame clock, and nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public int maxLineCount;

	/// <summary>Never null: null is kept as an empty text.</summary>
	public string text { get => mText; set => mText = value ?? ""; }

	/// <summary>Asks for a redraw; nothing is drawn here.</summary>
	public void Invalidate(bool includeChildren) { }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UIPopupList : MonoBehaviour
{
	public string value = "";
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public State state;

	public void SetState(State state, bool instant) => this.state = state;
}

public class UIButton : UIButtonColor
{
	public string normalSprite = "";
}

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose change callback is running.</summary>
	public static UIProgressBar current;

	/// <summary>The change callback: the method changeMethod on the object changeTarget.</summary>
	public GameObject changeTarget;
	public string changeMethod;
	[SerializeField] float mValue;

	/// <summary>0 to 1; a new value calls the change callback.</summary>
	public float value
	{
		get => mValue;
		set
		{
			float v = Math.Max(0f, Math.Min(1f, value));
			if (v == mValue) return;
			mValue = v;
			if (!changeTarget) return;
			UIProgressBar previous = current;
			current = this;
			try { changeTarget.SendMessage(changeMethod); }
			finally { current = previous; }
		}
	}
}

public class UISlider : UIProgressBar { }

/// <summary>
/// A tween: enabled means playing. It moves its factor from 0 to 1 (forward) or 1 to 0 over duration
/// seconds, then stops and calls the finish callback: finishMethod on the object finishTarget.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject finishTarget;
	public string finishMethod;
	[SerializeField] float factor;
	[SerializeField] bool forward = true;

	protected UITweener() { enabled = false; }

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void PlayForward() => Play(true);

	/// <summary>Puts the tween at the start of a play in that direction.</summary>
	public void ResetToBeginning(bool forward = true)
	{
		this.forward = forward;
		factor = forward ? 0f : 1f;
		Sample(factor);
	}

	/// <summary>Enabling a tween that has played to its end plays it again from its start.</summary>
	void OnEnable()
	{
		if (forward ? factor >= 1f : factor <= 0f) factor = forward ? 0f : 1f;
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Math.Max(0f, Math.Min(1f, factor + (forward ? step : -step)));
		Sample(factor);
		if (forward ? factor < 1f : factor > 0f) return;
		enabled = false;
		if (finishTarget) finishTarget.SendMessage(finishMethod);
	}

	protected abstract void Sample(float factor);
}

/// <summary>Times a popup's opening and closing; the width itself is not drawn.</summary>
public class TweenWidth : UITweener
{
	protected override void Sample(float factor) { }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 0f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * factor;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	/// <summary>The transform's position (world or local, by worldSpace).</summary>
	public Vector3 value
	{
		get => worldSpace ? transform.position : transform.localPosition;
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	public void SetStartToCurrentValue() => from = value;
	public void SetEndToCurrentValue() => to = value;

	protected override void Sample(float factor) => value = Vector3.Lerp(from, to, factor);
}

/// <summary>Moves its object between the positions of two transforms.</summary>
public class TweenTransform : UITweener
{
	public Transform from, to;

	protected override void Sample(float factor)
	{
		if (from && to) transform.position = Vector3.Lerp(from.position, to.position, factor);
	}
}
