namespace QuavaVan
{
    /// <summary>A fan of the given radius and opening angle, with a depth in z, facing one way.</summary>
    public class AttackShape_Fan : AttackShapeData
    {
        public float range;
        public float angleRange;
        public float depth;
        public bool isRightFaced;

        public override ShapeType GetShapeType() => ShapeType.Fan;
    }
}
