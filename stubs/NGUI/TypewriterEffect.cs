// Part of a small working replacement for the NGUI UI kit, which can't be had here: typed-out text.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reveals the text of the UILabel on this object at charsPerSecond of unscaled time, pausing
/// delayOnPeriod seconds after '.', '!' or '?'. The full text is read on the first update after
/// Start or after ResetToBeginning; when all of it shows, onFinished runs once.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    // Nothing is drawn here, so characters appear at once; kept as a setting for the scripts.
    public float fadeInTime;
    public float delayOnPeriod;
    // Keeps the label at the height of its full text while it is typed out.
    public bool keepFullDimensions;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    int mFullHeight;
    int mShown;
    float mBudget;
    float mPause;
    bool mReset = true;
    bool mActive = true;

    public void ResetToBeginning()
    {
        mReset = true;
        mActive = true;
    }

    void Update()
    {
        if (!mActive) return;
        if (mReset)
        {
            mReset = false;
            mLabel = GetComponent<UILabel>();
            if (mLabel == null) { mActive = false; return; }
            mFullText = mLabel.text ?? "";
            mFullHeight = mLabel.height;
            mShown = 0;
            mBudget = 0f;
            mPause = 0f;
        }
        if (mLabel == null) { mActive = false; return; }

        if (charsPerSecond <= 0) mShown = mFullText.Length;
        mBudget += Time.unscaledDeltaTime;
        while (mShown < mFullText.Length)
        {
            if (mPause > 0f)
            {
                if (mBudget < mPause) { mPause -= mBudget; mBudget = 0f; break; }
                mBudget -= mPause;
                mPause = 0f;
            }
            float perChar = 1f / charsPerSecond;
            if (mBudget < perChar) break;
            mBudget -= perChar;
            char c = mFullText[mShown++];
            if (c == '.' || c == '!' || c == '?') mPause = delayOnPeriod;
        }

        if (mShown >= mFullText.Length)
        {
            mLabel.text = mFullText;
            mActive = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        mLabel.text = mFullText.Substring(0, mShown);
        if (keepFullDimensions) mLabel.height = mFullHeight;
    }
}
