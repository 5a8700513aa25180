namespace QuavaVan
{
    /// <summary>
    /// Marks an entity whose mind can be robbed by an IMindRober.
    /// </summary>
    public interface IMindRobee
    {
    }
}
