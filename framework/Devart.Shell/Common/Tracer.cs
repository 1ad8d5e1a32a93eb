using System;
using System.Diagnostics;

namespace Devart.Shell.Common
{
	/// <summary>
	/// Writes diagnostics to the trace listeners; the user is not told.
	/// </summary>
	public static class Tracer
	{
		private static TraceLevel level = TraceLevel.Verbose;

		/// <summary>
		/// The lines written: errors from Error up, information lines from Info up; Off writes none.
		/// </summary>
		public static TraceLevel Level
		{
			get { return level; }
			set { level = value; }
		}

		public static void WriteException(Exception exception)
		{
			if (exception != null && level >= TraceLevel.Error)
			{
				Trace.WriteLine(exception.ToString(), "Error");
			}
		}

		public static void WriteErrorLine(string message)
		{
			if (level < TraceLevel.Error)
			{
				return;
			}
			Trace.WriteLine(message, "Error");
		}

		/// <summary>
		/// Writes an information line to the trace.
		/// </summary>
		public static void WriteInfoLine(string message)
		{
			if (level < TraceLevel.Info)
			{
				return;
			}
			Trace.WriteLine(message, "Info");
		}

		/// <summary>
		/// Writes an information line made of a format and its arguments to the trace.
		/// </summary>
		public static void WriteInfoLine(string format, params object[] args)
		{
			if (level < TraceLevel.Info)
			{
				return;
			}
			WriteInfoLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}
	}
}
