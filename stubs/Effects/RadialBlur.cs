// Stand-in for the radial blur camera effect script: keeps the blur centre, as fractions of the screen (nothing is drawn).
using UnityEngine;

public class RadialBlur : MonoBehaviour
{
    public float _SunPositionX = 0.5f;

    public float _SunPositionY = 0.5f;
}
