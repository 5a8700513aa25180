namespace QuavaVan
{
    /// <summary>
    /// The keyframe relay on Pet_01's model; the pet's clips call no events of their own, so it
    /// only holds the pet InitState hands it.
    /// </summary>
    public class MonoPet01Scripts : MonoBasePetScripts
    {
    }
}
