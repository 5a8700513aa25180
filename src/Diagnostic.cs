/*
 * Checks a condition, or that an object is not null, and throws ConditonNotMetException with the
 * given message when the check fails.
 */
namespace QuavaVan
{
	public static class Diagnostic
	{
		private static int reserved;
		public static void aopn(bool condition, string message = null)
		{
			if (!condition)
			{
				throw new MoleExceptions.ConditonNotMetException(message);
			}
		}
		public static void aopn(object target, string message = null)
		{
			aopn(!(target == null), message);
		}
		public static void aopn()
		{}
	} // static class Diagnostic
} // namespace QuavaVan
