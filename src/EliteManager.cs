namespace QuavaVan
{
    /// <summary>Elite types and their effects.</summary>
    public static class EliteManager
    {
        /// <summary>The number of the effect shown for an elite type (Effect/Elite/EliteNNN).</summary>
        public static int aplg(int eliteType)
        {
            return eliteType;
        }
    }
}
