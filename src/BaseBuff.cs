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
        // Negated comparison so NaN also stops here; once time reaches zero or below, the effect
        // is no longer applied or counted down.
        if (!(_duration > 0f)) {
            return;
        }
        // Time is subtracted before applying, so the final frame still applies even when this
        // drops the duration to zero or below.
        _duration -= Time.deltaTime;
        ApplyEffect();
    }

    public virtual void Init() {
    }

    protected virtual void ApplyEffect() {
        // Subclasses must override this; the base version throws on the first Core call.
        throw new AbstractFunctionException();
    }

    /// <summary>
    /// Infinite buffs keep their duration unchanged, so this stays false for them unless it starts
    /// at or below zero or ForceFinish is called.
    /// </summary>
    public virtual bool IsFinished() {
        return _duration <= 0f;
    }

    public virtual void ForceFinish() {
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
