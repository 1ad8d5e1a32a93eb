/*
 * Holds the CPU and elapsed milliseconds reported by a SQL Server execution-times message.
 * TryParse fills one from the message text through a pattern built once per type, and + sums
 * reports field by field to total several statements.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics
{
	[Serializable]
	[DebuggerDisplay("CPU={CpuTime}, Elapsed={ElapsedTime}")]
	public struct ExecutionTimeReport
	{
		private static Regex timeMessageRegex = new Regex(BuildTimeMessagePattern(), RegexOptions.ExplicitCapture);

		public int CpuTime { get; set; }

		public int ElapsedTime { get; set; }

		public static ExecutionTimeReport operator +(ExecutionTimeReport a, ExecutionTimeReport b)
		{
			return new ExecutionTimeReport
			{
				CpuTime = a.CpuTime + b.CpuTime,
				ElapsedTime = a.ElapsedTime + b.ElapsedTime
			};
		}

		public static bool TryParse(string message, out ExecutionTimeReport report)
		{
			if (string.IsNullOrEmpty(message))
			{
				report = default(ExecutionTimeReport);
				return false;
			}
			// Match searches anywhere in the message, so leading text is allowed. Digits beyond
			// the int range make int.Parse throw instead of returning false.
			Match match = timeMessageRegex.Match(message);
			if (match.Success)
			{
				report = default(ExecutionTimeReport);
				report.CpuTime = int.Parse(match.Groups["CpuTime"].Value);
				report.ElapsedTime = int.Parse(match.Groups["ElapsedTime"].Value);
				return true;
			}
			report = default(ExecutionTimeReport);
			return false;
		}

		private static string BuildTimeMessagePattern()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("SQL Server Execution Times:");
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
				// [^,.]+ consumes the unit text after each number, so 'CPU time = 15 ms,  elapsed
				// time = 20 ms.' yields 15 and 20.
				stringBuilder.Append("[^,.]+[,.]\\s*");
			}
			return stringBuilder.ToString();
		}
	}
}
