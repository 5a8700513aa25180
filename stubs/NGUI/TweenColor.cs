// Stand-in for NGUI's TweenColor: tweens the colour of the object's widget, text mesh or renderer material.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    /// <summary>The colour of the object's UIWidget, else its TextMesh, else its renderer's material.</summary>
    public virtual Color value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) return widget.color;
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null) return mesh.color;
            Renderer r = GetComponent<Renderer>();
            return r != null ? r.material.color : Color.white;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.color = value;
                return;
            }
            TextMesh mesh = GetComponent<TextMesh>();
            if (mesh != null)
            {
                mesh.color = value;
                return;
            }
            Renderer r = GetComponent<Renderer>();
            if (r != null) r.material.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }
}
