namespace QuavaVan
{
    /// <summary>An arc of the given height and length, with a depth in z, facing one way.</summary>
    public class AttackShape_Curve : AttackShapeData
    {
        public float height;
        public float length;
        public float depth;
        public bool isRightFaced;

        public override ShapeType GetShapeType() => ShapeType.Curve;
    }
}
