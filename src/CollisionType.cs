namespace QuavaVan
{
    /// <summary>
    /// Range modes for the collision tests of CollisionManager; Hit tests the distance against the
    /// source's own reach (mode 5), which every striker that InteractiveManager's hit tests take
    /// gives (an explosion's radius, a weapon's 999999).
    /// </summary>
    public static class CollisionType
    {
        public const int Hit = CollisionManager.kjn;
    }
}
