namespace QuavaVan
{
    /// <summary>A bar of the given length and depth in front of the attacker, facing one way.</summary>
    public class AttackShape_Bar : AttackShapeData
    {
        public float length;
        public float depth;
        public float angleRange;
        public bool isRightFaced;

        public override ShapeType GetShapeType() => ShapeType.Bar;
    }
}
