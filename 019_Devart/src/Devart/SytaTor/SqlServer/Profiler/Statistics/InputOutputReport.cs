/*
 * Holds the per-table I/O counters of a SQL Server statistics message such as "Table 'Orders'.
 * Scan count 1, logical reads 12, ...". TryParse reads the first table entry in the message
 * through a pattern built once per type. The + operator accumulates counters into its left
 * operand, and the copy constructor gives a separate instance to accumulate into.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.SqlServer.Profiler.Statistics
{
	[Serializable]
	[DebuggerDisplay("Table={TableName}, ScanCount={ScanCount}, LogicalReads={LogicalReads}")]
	public class InputOutputReport
	{
		private static Regex inputOutputMessageRegex = new Regex(BuildInputOutputMessagePattern(), RegexOptions.ExplicitCapture);

		public string TableName { get; set; }

		public int ScanCount { get; set; }

		public int LogicalReads { get; set; }

		public int PhysicalReads { get; set; }

		public int ReadAheadReads { get; set; }

		public int LobLogicalReads { get; set; }

		public int LobPhysicalReads { get; set; }

		public int LobReadAheadReads { get; set; }

		public InputOutputReport()
		{
		}

		/// <summary>
		/// Copies every field, so the copy can be summed into without touching the source.
		/// </summary>
		public InputOutputReport(InputOutputReport copy)
		{
			TableName = copy.TableName;
			ScanCount = copy.ScanCount;
			LogicalReads = copy.LogicalReads;
			PhysicalReads = copy.PhysicalReads;
			ReadAheadReads = copy.ReadAheadReads;
			LobLogicalReads = copy.LobLogicalReads;
			LobPhysicalReads = copy.LobPhysicalReads;
			LobReadAheadReads = copy.LobReadAheadReads;
		}

		/// <summary>
		/// Changes and returns left itself rather than a new report. TableName stays left's, so
		/// adding reports of different tables keeps only the first name.
		/// </summary>
		public static InputOutputReport operator +(InputOutputReport left, InputOutputReport right)
		{
			left.ScanCount += right.ScanCount;
			left.LogicalReads += right.LogicalReads;
			left.PhysicalReads += right.PhysicalReads;
			left.ReadAheadReads += right.ReadAheadReads;
			left.LobLogicalReads += right.LobLogicalReads;
			left.LobPhysicalReads += right.LobPhysicalReads;
			left.LobReadAheadReads += right.LobReadAheadReads;
			return left;
		}

		public static bool TryParse(string message, out InputOutputReport report)
		{
			if (string.IsNullOrEmpty(message))
			{
				report = null;
				return false;
			}
			// Only the first table entry is matched, and further tables in the same message are
			// ignored. Page-server counts are captured but not stored.
			Match match = inputOutputMessageRegex.Match(message);
			if (match.Success)
			{
				report = new InputOutputReport();
				report.TableName = match.Groups["TableName"].Value;
				report.ScanCount = int.Parse(match.Groups["ScanCount"].Value);
				report.LogicalReads = int.Parse(match.Groups["LogicalReads"].Value);
				report.PhysicalReads = int.Parse(match.Groups["PhysicalReads"].Value);
				report.ReadAheadReads = int.Parse(match.Groups["ReadAheadReads"].Value);
				report.LobLogicalReads = int.Parse(match.Groups["LobLogicalReads"].Value);
				report.LobPhysicalReads = int.Parse(match.Groups["LobPhysicalReads"].Value);
				report.LobReadAheadReads = int.Parse(match.Groups["LobReadAheadReads"].Value);
				return true;
			}
			report = null;
			return false;
		}

		private static string BuildInputOutputMessagePattern()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Table\\s+");
			stringBuilder.Append("[']");
			// A table name cannot contain an apostrophe.
			stringBuilder.Append("(?'TableName'[^']+)");
			stringBuilder.Append("[']");
			stringBuilder.Append("\\s*[.]");
			// Each entry gives a label, a capture name and whether it may be absent. The array
			// order is the order the message must list them in, and any missing non-optional entry
			// makes the whole match fail.
			Tuple<string, string, bool>[] array = new Tuple<string, string, bool>[11]
			{
				Tuple.Create("Scan count", "ScanCount", false),
				Tuple.Create("logical reads", "LogicalReads", false),
				Tuple.Create("physical reads", "PhysicalReads", false),
				Tuple.Create("page server reads", "PageServerReads", true),
				Tuple.Create("read-ahead reads", "ReadAheadReads", false),
				Tuple.Create("page server read-ahead reads", "PageServerReadAheadReads", true),
				Tuple.Create("lob logical reads", "LobLogicalReads", false),
				Tuple.Create("lob physical reads", "LobPhysicalReads", false),
				Tuple.Create("lob page server reads", "LobPageServerReads", true),
				Tuple.Create("lob read-ahead reads", "LobReadAheadReads", false),
				Tuple.Create("lob page server read-ahead reads", "LobPageServerReadAheadReads", true)
			};
			for (int i = 0; i < array.GetLength(0); i++)
			{
				bool item = array[i].Item3;
				if (item)
				{
					// Optional entries are wrapped in (...)? so messages with or without
					// page-server figures both match.
					stringBuilder.Append('(');
				}
				stringBuilder.Append("\\s*");
				stringBuilder.Append(array[i].Item1);
				stringBuilder.Append("\\s+");
				stringBuilder.AppendFormat("(?'{0}'\\d+)", array[i].Item2);
				// Each count ends at a comma, or at the period after the last one.
				stringBuilder.Append("\\s*[,.]");
				if (item)
				{
					stringBuilder.Append(")?");
				}
			}
			return stringBuilder.ToString();
		}
	}
}
