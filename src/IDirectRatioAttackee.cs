namespace QuavaVan
{
	/// <summary>
	/// Takes a flag, two floats and an attack level, and returns a bool.
	/// </summary>
	public interface IDirectRatioAttackee
	{
		bool __nc745bff5807b8395268c224c(bool p0, float p1, float p2, AttackData.AttackLevel p3);
	} // interface IDirectRatioAttackee
} // namespace QuavaVan
