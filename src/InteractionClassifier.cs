namespace QuavaVan
{
    /// <summary>
    /// Interaction kinds that InteractiveManager applies between two entities (attack is kind 1,
    /// block kind 48). attack3D is the attack kind for a query that also tests height.
    /// </summary>
    public static class InteractionClassifier
    {
        public const int attack = 1;
        public const int attack3D = attack;
        public const int block = 48;
    }
}
