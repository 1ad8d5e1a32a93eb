using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// A T-SQL script: its text is split into batches at the lines that hold only GO, and each
	/// batch is sent as one non-query on the connection, in order. The first batch that fails
	/// raises Error and ends the run with its exception.
	/// </summary>
	public class SqlDbScript : IDbScript
	{
		private static readonly Regex BatchSeparator = new Regex(@"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

		public IDbConnectionExtension Connection { get; set; }

		public string ScriptText { get; set; }

		/// <summary>
		/// The batches of the text (split as Execute splits them).
		/// </summary>
		public IList<SqlStatement> Statements
		{
			get
			{
				List<SqlStatement> statements = new List<SqlStatement>();
				foreach (KeyValuePair<int, string> batch in SplitBatches(ScriptText))
				{
					statements.Add(new SqlStatement(batch.Value, batch.Key));
				}
				return statements;
			}
		}

		public event EventHandler<ScriptProgressEventArgs> Progress;

		public event ScriptErrorEventHandler Error;

		public void Open(TextReader reader)
		{
			ScriptText = reader.ReadToEnd();
		}

		/// <summary>
		/// The batches with the offset where each starts; empty batches are left out.
		/// </summary>
		public static IList<KeyValuePair<int, string>> SplitBatches(string text)
		{
			List<KeyValuePair<int, string>> batches = new List<KeyValuePair<int, string>>();
			if (string.IsNullOrEmpty(text))
			{
				return batches;
			}
			int start = 0;
			foreach (Match separator in BatchSeparator.Matches(text))
			{
				AddBatch(batches, text, start, separator.Index);
				start = separator.Index + separator.Length;
			}
			AddBatch(batches, text, start, text.Length);
			return batches;
		}

		private static void AddBatch(List<KeyValuePair<int, string>> batches, string text, int start, int end)
		{
			string batch = text.Substring(start, end - start);
			if (batch.Trim().Length > 0)
			{
				batches.Add(new KeyValuePair<int, string>(start, batch.Trim('\r', '\n')));
			}
		}

		/// <exception cref="InvalidOperationException">No connection is set.</exception>
		public void Execute()
		{
			if (Connection == null)
			{
				throw new InvalidOperationException("The script has no connection.");
			}
			foreach (KeyValuePair<int, string> batch in SplitBatches(ScriptText))
			{
				try
				{
					using (IDbCommand command = Connection.CreateCommand())
					{
						command.CommandText = batch.Value;
						command.ExecuteNonQuery();
					}
				}
				catch (Exception ex)
				{
					Error?.Invoke(this, new ScriptErrorEventArgs(ex, batch.Value, batch.Key));
					throw;
				}
				Progress?.Invoke(this, new ScriptProgressEventArgs(batch.Key + batch.Value.Length));
			}
		}
	}
}
