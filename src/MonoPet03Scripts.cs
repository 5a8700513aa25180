namespace QuavaVan
{
    /// <summary>
    /// The keyframe relay on Pet_03's model; the pet's clips call no events of their own, so it
    /// only holds the pet InitState hands it.
    /// </summary>
    public class MonoPet03Scripts : MonoBasePetScripts
    {
    }
}
