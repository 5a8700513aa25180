/*
 * Gives elapsed microseconds as ticks times one million divided by ticks per second; 5,000 ticks
 * at 10 MHz gives 500.
 */
using System.Diagnostics;

namespace QuavaVan
{
	public static class StopwatchExtension
	{
		public static ulong aopp(this Stopwatch stopwatch)
		{
			return (ulong)(stopwatch.ElapsedTicks * 1000000L) / (ulong)Stopwatch.Frequency;
		}
	} // static class StopwatchExtension
} // namespace QuavaVan
