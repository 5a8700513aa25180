/*
 * Base class for a timed buff whose remaining time counts down as it is applied. Each Core call
 * subtracts Time.deltaTime from the duration and then runs ApplyEffect, which calls OnUpdate. A
 * subclass must override OnUpdate, or OnUpdate throws. An infinite buff applies its effect every
 * call without counting down.
 */
using QuavaVan.MoleExceptions;
using UnityEngine;

namespace QuavaVan {

public class BaseBuff {

    public BaseBuff(float duration, int id) {
        _duration = duration;
        _id = id;
    }

    public virtual void Core() {
        if (_isInfinite) {
            ApplyEffect();
            return;
        }
        // Also skips when the duration is NaN, since that comparison is false.
        if (!(_duration > 0f)) {
            return;
        }
        // The last tick can overshoot: 0.01 left minus a 0.016 frame gives -0.006, and the effect
        // is still applied that frame.
        _duration -= Time.deltaTime;
        ApplyEffect();
    }

    public virtual void Init() {
    }

    protected virtual void ApplyEffect() {
        OnUpdate();
    }

    // The buff's own steps, run by BuffManager: Begin when added, OnUpdate each frame through
    // Core, End when it runs out or is removed, Destroy when the buffs are cleared; OnPause and
    // OnReIn hide and bring back its effects.
    public virtual void Begin() {
    }

    protected virtual void OnUpdate() {
        // Calling this without an override throws AbstractFunctionException.
        throw new AbstractFunctionException();
    }

    public virtual void End() {
    }

    public virtual void Destroy() {
    }

    public virtual void OnPause() {
    }

    public virtual void OnReIn() {
    }

    public virtual int GetBuffID() {
        return _id;
    }

    /// <summary>Ends the buff; BuffManager ends and drops it on its next update.</summary>
    public void Remove() {
        ForceFinish();
    }

    /// <summary>
    /// Returns the stored duration, which Core lowers each frame.
    /// </summary>
    public float GetRemainingTime() {
        return GetDuration();
    }

    /// <summary>
    /// These three forward to GetBuffID, Remove and IsFinished.
    /// </summary>
    public int __n2b4c342f5433ebe591a1da77() { return GetBuffID(); }
    public void __n68aa2e2ee5dff96e3355e6c7() { Remove(); }
    public bool __nab897fbdedfa502b2d839b6a() { return IsFinished(); }

    /// <summary>
    /// Ignores _isInfinite, so an infinite buff reports finished whenever its duration is zero or
    /// less.
    /// </summary>
    public virtual bool IsFinished() {
        return _duration <= 0f;
    }

    public virtual void ForceFinish() {
        // Any non-positive value makes IsFinished true and stops a finite buff's Core from
        // applying.
        _duration = -1f;
    }

    public virtual void Clear() {
    }

    public int GetId() {
        return _id;
    }

    public virtual float GetDuration() {
        return _duration;
    }

    public virtual void SetDuration(float duration) {
        _duration = duration;
    }

    public virtual void SetInfinite(bool infinite) {
        _isInfinite = infinite;
    }

    public virtual bool IsInfinite() {
        return _isInfinite;
    }

    public virtual bool IsHidden() {
        return _isHidden;
    }

    public virtual void SetHidden(bool hidden) {
        _isHidden = hidden;
    }

    public virtual bool IsStackable() {
        return _isStackable;
    }

    public virtual void SetStackable(bool stackable) {
        _isStackable = stackable;
    }

    public virtual void OnBegin() {
    }

    public virtual void OnEnd() {
    }

    public virtual void OnRefresh() {
    }

    public virtual void OnStack(BaseBuff other) {
    }

    private float _duration;
    
    private int _id;
    
    protected bool _isInfinite;
    
    protected bool _isHidden;
    
    protected bool _isStackable;
}

}
