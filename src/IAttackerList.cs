namespace QuavaVan
{
	/// <summary>
	/// Methods to add and remove one attacker from the list.
	/// </summary>
	public interface IAttackerList
	{
		void __ne492ba2583428d98c712a540(IAttackerV2 p0);
		void __n13e645db6ab5483ac7a1529f(IAttackerV2 p0);
	} // interface IAttackerList
} // namespace QuavaVan
