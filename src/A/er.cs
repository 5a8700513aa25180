namespace A
{
	/// <summary>
	/// Keys for the answers eq keeps: a query's name and its arguments, equal when they are.
	/// </summary>
	internal static class er
	{
		public static string aoru(string name, int[] first, int[] second)
		{
			return name + "|" + string.Join(",", first ?? new int[0]) + "|" + string.Join(",", second ?? new int[0]);
		}
	} // class er
} // namespace A
