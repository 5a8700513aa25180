namespace QuavaVan
{
    /// <summary>
    /// Marks an attacker whose hits an evadee may dodge.
    /// </summary>
    public interface IEvader
    {
    }
}
