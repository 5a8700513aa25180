/*
 * Times a named block of work: construction starts a stopwatch, and Dispose stops it and writes
 * one line to a log shared by every instance, so a using block around the work records its
 * duration.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace A
{
	internal sealed partial class es : IDisposable
	{
		private static StreamWriter logWriter = OpenLogWriter();
		private static StreamWriter OpenLogWriter()
		{
			try
			{
				return new StreamWriter("D:\\log.txt");
			}
			catch (IOException)
			{
				// When the file can't be opened for either of these reasons, lines go to a writer
				// that discards them.
				return StreamWriter.Null;
			}
			catch (UnauthorizedAccessException)
			{
				return StreamWriter.Null;
			}
		}
		public readonly Stopwatch aorw;
		public readonly string aorx;
		private string additionalInfo;
		public string AdditionalInfo
		{
			get
			{
				return additionalInfo;
			}
			set
			{
				additionalInfo = value;
			}
		}
		public es(string name, string info = null)
		{
			aorx = name;
			this.AdditionalInfo = info;
			aorw = Stopwatch.StartNew();
		}
		public void Dispose()
		{
			aorw.Stop();
			string line = this.aosa();
			logWriter.WriteLine(line);
			logWriter.Flush();
		}
		/// <summary>
		/// The line a timer writes: its name, the measured milliseconds and the additional info if
		/// any.
		/// </summary>
		private string aosa()
		{
			// For a timer named Load that ran 42 ms with info x, the line reads "Load: 42 ms x".
			string line = aorx + ": " + aorw.ElapsedMilliseconds + " ms";
			return additionalInfo == null ? line : line + " " + additionalInfo;
		}
	} // class es
} // namespace A
