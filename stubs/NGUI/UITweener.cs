// Stand-in for NGUI's UITweener: moves a value from its start to its end over duration seconds on the frame clock, after delay, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;

    private float mFactor;
    private float mDirection = 1f;
    private bool mStarted;
    private float mDelayLeft;

    /// <summary>Sets the value for the given factor.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    private void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }
        float amountPerDelta = duration > 0f ? 1f / duration : 1000f;
        mFactor += delta * amountPerDelta * mDirection;
        bool finished = duration <= 0f || (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f);
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, finished);
        if (finished) enabled = false;
    }

    protected void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    /// <summary>Plays on from the current factor towards the end.</summary>
    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>Plays on from the current factor back towards the start.</summary>
    public void PlayReverse()
    {
        Play(false);
    }

    private void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Puts the value back where the current direction starts, and waits the delay again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>The object's tween of type T (added first if it has none), restarted forward with the given duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}
