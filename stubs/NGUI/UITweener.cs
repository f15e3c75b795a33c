// Part of a small working replacement for the NGUI UI kit, which can't be had here: tweens.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

/// <summary>
/// Moves a factor between 0 and 1 over duration seconds of unscaled time while enabled, so tweens
/// still play while the game is paused. Forward runs 0 to 1, reverse 1 to 0.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    int mDirection = 1;

    public float tweenFactor { get { return mFactor; } }

    internal bool isForward { get { return mDirection > 0; } }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        enabled = true;
        // Shows where it stands at once, so a script checking the position this frame sees the tween begun.
        OnUpdate(mFactor);
    }

    /// <summary>Goes back to the start of the current direction and shows it.</summary>
    public void ResetToBeginning()
    {
        mFactor = mDirection > 0 ? 0f : 1f;
        OnUpdate(mFactor);
    }

    void Update()
    {
        float end = mDirection > 0 ? 1f : 0f;
        if (duration > 0f) mFactor += mDirection * Time.unscaledDeltaTime / duration;
        else mFactor = end;

        if (style == Style.Loop)
        {
            while (mFactor > 1f) mFactor -= 1f;
            while (mFactor < 0f) mFactor += 1f;
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1; }
        }
        mFactor = Mathf.Clamp01(mFactor);

        if (style == Style.Once && mFactor == end)
        {
            OnUpdate(end);
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        OnUpdate(mFactor);
    }

    /// <summary>Shows the tween at factor f (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float factor);
}

/// <summary>Fades the alpha of the widget on this object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value;

    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color.a = value;
    }
}

/// <summary>Moves transform.localPosition; it lands exactly on from or to at the ends.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = factor >= 1f ? to : factor <= 0f ? from : Vector3.Lerp(from, to, factor);
    }
}

/// <summary>Scales transform.localScale; it lands exactly on from or to at the ends.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = factor >= 1f ? to : factor <= 0f ? from : Vector3.Lerp(from, to, factor);
    }
}

/// <summary>Replays the tweens of one group on a target object (this one when no target is set).</summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup;
    public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;

    public void Play(bool forward)
    {
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        foreach (UITweener tw in target.GetComponents<UITweener>())
        {
            if (tw.tweenGroup != tweenGroup) continue;
            bool dir;
            if (playDirection == AnimationOrTween.Direction.Toggle) dir = !tw.isForward;
            else dir = forward != (playDirection == AnimationOrTween.Direction.Reverse);
            // Start over from the beginning of that direction, so open/close tweens replay each time.
            tw.Play(dir);
            tw.ResetToBeginning();
        }
    }
}
