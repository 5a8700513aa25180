namespace QuavaVan
{
    /// <summary>One step of a pet's attack sequence; a step that shakes the camera is a boosted one.</summary>
    public class AttackActionMeta
    {
        public bool CameraShakeEnabled;
    }
}
