namespace QuavaVan
{
    /// <summary>
    /// Marks an attacker whose hits remove an IRemovee.
    /// </summary>
    public interface IRemover
    {
    }
}
