using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Shared by every caller for the life of the process, because these fields are static.
	/// </summary>
	internal sealed class eq
	{
		private static Dictionary<object, object> entries = new Dictionary<object, object>();
		private static int firstCount = 0, secondCount = 0;
		private static bool enabled = true;
	} // class eq
} // namespace A
