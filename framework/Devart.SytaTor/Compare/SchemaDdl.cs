using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Text rules over object DDL: how two definitions are compared under the Ignore* options and
	/// how a CREATE becomes an ALTER.
	/// </summary>
	public static class SchemaDdl
	{
		private static readonly Regex CreateKeyword = new Regex(@"^(\s*(?:--[^\n]*\n\s*|/\*.*?\*/\s*)*)CREATE(\s+OR\s+ALTER)?\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex LineComment = new Regex(@"--[^\r\n]*", RegexOptions.Compiled);
		private static readonly Regex BlockComment = new Regex(@"/\*.*?\*/", RegexOptions.Singleline | RegexOptions.Compiled);
		private static readonly Regex Spaces = new Regex(@"\s+", RegexOptions.Compiled);

		/// <summary>
		/// The definition turned into ALTER, or into the keyword given (e.g. CREATE OR ALTER)
		/// (CREATE and CREATE OR ALTER at its start).
		/// </summary>
		public static string CreateToAlter(string ddl, string keyword = "ALTER")
		{
			return CreateKeyword.Replace(ddl ?? string.Empty, "$1" + keyword, 1);
		}

		/// <summary>
		/// True when the two definitions are the same under the options: comments are dropped
		/// when ignoreComments, runs of white space count as one blank (and ends are trimmed) when
		/// ignoreWhiteSpace, letters are compared without case when ignoreCase.
		/// </summary>
		public static bool AreEqual(string source, string target, bool ignoreComments, bool ignoreWhiteSpace, bool ignoreCase)
		{
			return string.Equals(Normalize(source, ignoreComments, ignoreWhiteSpace), Normalize(target, ignoreComments, ignoreWhiteSpace), ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		}

		public static string Normalize(string ddl, bool ignoreComments, bool ignoreWhiteSpace)
		{
			string text = (ddl ?? string.Empty).Replace("\r\n", "\n");
			if (ignoreComments)
			{
				text = BlockComment.Replace(LineComment.Replace(text, string.Empty), " ");
			}
			if (ignoreWhiteSpace)
			{
				text = Spaces.Replace(text, " ").Trim();
			}
			return text;
		}

		/// <summary>
		/// The text as batches separated by GO lines.
		/// </summary>
		public static void AppendBatch(StringBuilder script, string text)
		{
			script.Append(text.TrimEnd()).Append("\r\nGO\r\n");
		}
	}
}
