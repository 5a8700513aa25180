namespace QuavaVan
{
    /// <summary>
    /// The hit area of an attack: a circle (Range), a fan, a curve or a bar. The attack reads the
    /// type and then the fields of the matching AttackShape_* class.
    /// </summary>
    public abstract class AttackShapeData
    {
        public enum ShapeType
        {
            Range,
            Fan,
            Curve,
            Bar,
        }

        public abstract ShapeType GetShapeType();
    }
}
