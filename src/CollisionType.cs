namespace QuavaVan
{
    /// <summary>
    /// Range modes for the collision tests of CollisionManager; Hit tests the distance against the
    /// target's own body range (mode 1).
    /// </summary>
    public static class CollisionType
    {
        public const int Hit = CollisionManager.kjj;
    }
}
