namespace QuavaVan
{
	/// <summary>
	/// Two floats and an int to apply, and a bool to query.
	/// </summary>
	public interface IFiree
	{
		void __nddc33e37775dda87f02e504e(float p0, float p1, int p2);
		float __n70e34c863b2cd26829ca7eaf(bool p0);
	} // interface IFiree
} // namespace QuavaVan
