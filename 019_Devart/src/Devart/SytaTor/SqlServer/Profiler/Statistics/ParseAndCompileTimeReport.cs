/*
 * Parses SQL Server's parse and compile time header in the same way as the execution-times report.
 * TryParse extracts CPU and elapsed milliseconds with a pattern built once per type, and + adds
 * reports field by field.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics
{
	[Serializable]
	[DebuggerDisplay("CPU={CpuTime}, Elapsed={ElapsedTime}")]
	public struct ParseAndCompileTimeReport
	{
		private static Regex timeMessageRegex = new Regex(BuildTimeMessagePattern(), RegexOptions.ExplicitCapture);

		public int CpuTime { get; set; }

		public int ElapsedTime { get; set; }

		public static ParseAndCompileTimeReport operator +(ParseAndCompileTimeReport a, ParseAndCompileTimeReport b)
		{
			return new ParseAndCompileTimeReport
			{
				CpuTime = a.CpuTime + b.CpuTime,
				ElapsedTime = a.ElapsedTime + b.ElapsedTime
			};
		}

		public static bool TryParse(string message, out ParseAndCompileTimeReport report)
		{
			if (string.IsNullOrEmpty(message))
			{
				report = default(ParseAndCompileTimeReport);
				return false;
			}
			// The match may start anywhere in the message. A figure too large for int makes
			// int.Parse throw instead of returning false.
			Match match = timeMessageRegex.Match(message);
			if (match.Success)
			{
				report = default(ParseAndCompileTimeReport);
				report.CpuTime = int.Parse(match.Groups["CpuTime"].Value);
				report.ElapsedTime = int.Parse(match.Groups["ElapsedTime"].Value);
				return true;
			}
			report = default(ParseAndCompileTimeReport);
			return false;
		}

		private static string BuildTimeMessagePattern()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("SQL Server parse and compile time:");
			stringBuilder.Append("\\s+");
			string[,] array = new string[2, 2]
			{
				{
					"CPU time",
					"CpuTime"
				},
				{
					"elapsed time",
					"ElapsedTime"
				}
			};
			for (int i = 0; i < array.GetLength(0); i++)
			{
				stringBuilder.Append(array[i, 0]);
				stringBuilder.Append("\\s*=\\s*");
				stringBuilder.AppendFormat("(?'{0}'\\d+)", array[i, 1]);
				// Each figure must be followed by at least one character other than a separator
				// before its comma or period. So 'CPU time = 0 ms, elapsed time = 3 ms.' parses,
				// but a bare '= 0,' does not.
				stringBuilder.Append("[^,.]+[,.]\\s*");
			}
			return stringBuilder.ToString();
		}
	}
}
