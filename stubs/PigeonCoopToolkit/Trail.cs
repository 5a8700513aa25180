// Stand-in for the PigeonCoopToolkit trail library's Trail: a trail that follows its object's path.
namespace PigeonCoopToolkit.Effects.Trails
{
    public class Trail : TrailBase
    {
    }
}
