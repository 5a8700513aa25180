using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[RequireComponent(typeof(TextMesh))]
[AddComponentMenu("NGUI/Tween/Tween Text Alpha")]
public class TweenTextAlpha : TweenAlpha
{
}
