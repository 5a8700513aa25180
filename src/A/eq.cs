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

		/// <summary>Opens a scope in which equal queries share one answer (aors closes it).</summary>
		public static void aort()
		{
			firstCount++;
		}

		/// <summary>Closes a scope; once every open scope is closed the stored answers are dropped.</summary>
		public static void aors()
		{
			secondCount++;
			if (secondCount >= firstCount)
			{
				entries.Clear();
				firstCount = 0;
				secondCount = 0;
			}
		}

		/// <summary>True while a scope is open.</summary>
		public static bool arwt()
		{
			return enabled && firstCount > secondCount;
		}

		public static bool aorq(object key, out object value)
		{
			return entries.TryGetValue(key, out value);
		}

		public static void aorq(object key, object value)
		{
			entries[key] = value;
		}
	} // class eq
} // namespace A
