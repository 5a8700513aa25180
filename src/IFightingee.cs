/*
 * IFightinger gives three parameterless floats, as many as IFightingee's void method takes;
 * IFightingee's other member answers a bool.
 */
namespace QuavaVan
{
	public interface IFightingee
	{
		void __n71e44ad13a62c1ea8c843189(float p0, float p1, float p2);
		bool __n864eaceabbeec03b16ec5ee4();
	} // interface IFightingee

	public interface IFightinger
	{
		float __nfaed07d98482fa52db5fdef1();
		float __n926b874b23287bf3dd1d8c10();
		float GetMulMaxHp();
	}
} // namespace QuavaVan
