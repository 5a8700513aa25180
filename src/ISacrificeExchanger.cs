namespace QuavaVan
{
    /// <summary>
    /// Marks an attacker whose hits let an ISacrificeExchangee swap with it.
    /// </summary>
    public interface ISacrificeExchanger
    {
    }
}
