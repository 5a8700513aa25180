// Stand-in for the PigeonCoopToolkit trail library's SmoothTrail: a trail that follows its object's path, smoothed.
namespace PigeonCoopToolkit.Effects.Trails
{
    public class SmoothTrail : TrailBase
    {
    }
}
