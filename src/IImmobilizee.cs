namespace QuavaVan
{
	/// <summary>
	/// Applies with two floats and queries with a bool.
	/// </summary>
	public interface IImmobilizee
	{
		void __n76041893ded822cad95e7825(float p0, float p1);
		float __n3da5c199770b6698291ece54(bool p0);
	} // interface IImmobilizee
} // namespace QuavaVan
