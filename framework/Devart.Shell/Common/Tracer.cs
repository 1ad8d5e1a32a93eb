using System;
using System.Diagnostics;

namespace Devart.Shell.Common
{
	/// <summary>
	/// Writes diagnostics to the trace listeners; the user is not told.
	/// </summary>
	public static class Tracer
	{
		public static void WriteException(Exception exception)
		{
			if (exception != null)
			{
				Trace.WriteLine(exception.ToString(), "Error");
			}
		}

		public static void WriteErrorLine(string message)
		{
			Trace.WriteLine(message, "Error");
		}

		/// <summary>
		/// Writes an information line to the trace.
		/// </summary>
		public static void WriteInfoLine(string message)
		{
			Trace.WriteLine(message, "Info");
		}
	}
}
