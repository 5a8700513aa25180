namespace A
{
	/// <summary>
	/// Contiguous values from 0 to 2.
	/// </summary>
	internal enum cu
	{
		afaw = 0,
		afax = 1,
		afay = 2,
	}
} // namespace A
