// Part of a small working replacement for the NGUI UI kit, which can't be had here: sprite animation.
using UnityEngine;

/// <summary>
/// Steps through the frames named namePrefix at framesPerSecond of game time, once, then stops.
/// It keeps no atlas, so it never changes the UISprite's spriteName.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
    public string namePrefix = "";
    public int framesPerSecond = 30;
    // The sprite atlas is art that isn't here, so every animation counts this fixed number of frames.
    public int frames = 6;

    int mIndex;
    float mDelta;
    bool mActive;

    public bool isPlaying { get { return mActive; } }

    void Start()
    {
        ResetToBeginning();
    }

    /// <summary>Resumes, or starts over when the last run has finished.</summary>
    public void Play()
    {
        if (!mActive && mIndex >= frames)
        {
            mIndex = 0;
            mDelta = 0f;
        }
        mActive = true;
    }

    public void ResetToBeginning()
    {
        mIndex = 0;
        mDelta = 0f;
        mActive = true;
    }

    void Update()
    {
        if (!mActive || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float frameTime = 1f / framesPerSecond;
        while (mDelta >= frameTime)
        {
            mDelta -= frameTime;
            mIndex++;
            if (mIndex >= frames)
            {
                mActive = false;
                mDelta = 0f;
                break;
            }
        }
    }
}
