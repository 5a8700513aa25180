// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's widget, text mesh or renderer material.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>The alpha of the object's UIWidget, else its TextMesh, else its renderer's material.</summary>
    public virtual float value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) return widget.alpha;
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null) return mesh.color.a;
            Renderer r = GetComponent<Renderer>();
            return r != null ? r.material.color.a : 1f;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = value;
                return;
            }
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null)
            {
                Color c = mesh.color;
                c.a = value;
                mesh.color = c;
                return;
            }
            Renderer r = GetComponent<Renderer>();
            if (r != null)
            {
                Color c = r.material.color;
                c.a = value;
                r.material.color = c;
            }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}
