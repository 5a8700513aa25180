namespace QuavaVan
{
    /// <summary>
    /// A circle of the given radius. Damage and stagger fall off toward the rim, down to the far
    /// ratios of the full values.
    /// </summary>
    public class AttackShape_Range : AttackShapeData
    {
        public float range;
        public float farDamageRatio;
        public float farStaggerRatio;

        public AttackShape_Range(float range, float farDamageRatio, float farStaggerRatio)
        {
            this.range = range;
            this.farDamageRatio = farDamageRatio;
            this.farStaggerRatio = farStaggerRatio;
        }

        public override ShapeType GetShapeType() => ShapeType.Range;
    }
}
