// Stand-in for the blade trail effect script: keeps the trail's width and colour (nothing is drawn).
using UnityEngine;

public class BladeTrail : MonoBehaviour
{
    public float TrailWidth = 1f;

    public Color TrailColor = Color.white;
}
