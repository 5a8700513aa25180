// Stand-in for the weapon trail effect script: a trail behind a weapon that keeps its emit flag, colour, width and lifetime (nothing is drawn).
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
    public bool Emit;

    public Color TrailColor = Color.white;

    public float Width = 1f;

    /// <summary>Seconds a point of the trail lives.</summary>
    public float Lifetime = 0.5f;
}
