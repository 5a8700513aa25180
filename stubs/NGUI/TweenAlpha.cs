// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's text mesh, widget or renderer material.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    /// <summary>The alpha of the object's TextMesh, else its UIWidget, else its renderer's material.</summary>
    public virtual float value
    {
        get
        {
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null) return mesh.color.a;
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) return widget.alpha;
            Renderer r = GetComponent<Renderer>();
            return r != null ? r.material.color.a : 1f;
        }
        set
        {
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null)
            {
                Color c = mesh.color;
                c.a = value;
                mesh.color = c;
                return;
            }
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = value;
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
