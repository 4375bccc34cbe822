// Stand-in for the NGUI widgets and tweens that the menus call, written from their callers; not
// NGUI itself. Panels fade through their TweenAlpha in unscaled time.
using System;
using AnimationOrTween;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIInput : MonoBehaviour
{
	public string value = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>
/// After the delay, factor moves toward 1 (forward) or 0 (reverse) over duration seconds.
/// </summary>
public class UITweener : MonoBehaviour
{
	public float delay, duration = 0.5f, factor;
	public Direction direction = Direction.Reverse;
	float waited;

	public void PlayForward() { direction = Direction.Forward; waited = 0f; }
	public void PlayReverse() { direction = Direction.Reverse; waited = 0f; }

	void Update()
	{
		waited += Time.unscaledDeltaTime;
		if (waited < delay) return;
		factor = Math.Max(0f, Math.Min(1f, factor + (int)direction * Time.unscaledDeltaTime / duration));
		OnUpdate();
	}

	protected virtual void OnUpdate() { }
}

public class TweenAlpha : UITweener
{
	protected override void OnUpdate()
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = factor;
	}
}

public class TweenRotation : UITweener { }

public class TweenScale : UITweener { }
