using System;
using System.Text;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// Writes the statements of a generated script to its output (the schema export's buffer):
	/// the session settings that begin it, and statements given as text, each ended as a batch.
	/// </summary>
	public class ScriptBuilderOutput
	{
		private readonly Action<string, bool> write;

		/// <summary>
		/// write takes the text and whether it is a statement (true) or layout (false).
		/// </summary>
		public ScriptBuilderOutput(Action<string, bool> write)
		{
			if (write == null)
			{
				throw new ArgumentNullException("write");
			}
			this.write = write;
		}

		public void BuildNewLine()
		{
			write(Environment.NewLine, false);
		}

		/// <summary>
		/// The settings the script's batches run under; a script with data also reads dates as
		/// year, month, day, as its INSERT statements write them.
		/// </summary>
		public void BeginScript(ScriptType scriptType, IServerInformation serverInformation, bool includeData)
		{
			StringBuilder text = new StringBuilder();
			if (includeData)
			{
				text.Append("SET DATEFORMAT ymd").Append(Environment.NewLine);
			}
			text.Append("SET ARITHABORT, ANSI_PADDING, ANSI_WARNINGS, CONCAT_NULL_YIELDS_NULL, QUOTED_IDENTIFIER, ANSI_NULLS, NOCOUNT ON").Append(Environment.NewLine);
			text.Append("SET NUMERIC_ROUNDABORT, IMPLICIT_TRANSACTIONS, XACT_ABORT OFF").Append(Environment.NewLine);
			text.Append("GO").Append(Environment.NewLine);
			write(text.ToString(), true);
		}

		/// <summary>
		/// Writes the statement, each line indented by indent tabs, and ends its batch with GO
		/// unless the text ends one itself.
		/// </summary>
		public void ProcessCustomStatement(string statement, int indent)
		{
			if (string.IsNullOrEmpty(statement))
			{
				return;
			}
			string text = statement;
			if (indent > 0)
			{
				string tabs = new string('\t', indent);
				text = tabs + text.TrimEnd('\r', '\n').Replace(Environment.NewLine, Environment.NewLine + tabs) + (text.EndsWith("\n", StringComparison.Ordinal) ? Environment.NewLine : string.Empty);
			}
			string trimmed = text.TrimEnd();
			if (!trimmed.EndsWith(Environment.NewLine + "GO", StringComparison.OrdinalIgnoreCase) && !trimmed.EndsWith("\nGO", StringComparison.OrdinalIgnoreCase))
			{
				text = trimmed + Environment.NewLine + "GO" + Environment.NewLine;
			}
			write(text, true);
		}
	}
}
