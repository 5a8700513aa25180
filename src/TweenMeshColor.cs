/*
 * NGUI colour tween that reads and writes this object's renderer material colour directly, alpha
 * included.
 */
using UnityEngine;

/// <summary>
/// Tween the object's color.
/// </summary>

[RequireComponent(typeof(MeshRenderer))]
[AddComponentMenu("NGUI/Tween/Tween Mesh Alpha")]
public class TweenMeshColor : TweenColor
{
    public override Color value
    {
        get
        {
            return this.renderer.material.color;
        }

        set
        {
            this.renderer.material.color = value;
        }
    }
}
