using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Devart.SytaTor
{
	/// <summary>
	/// Writes the command line of the command-line program: the program, then each attribute as
	/// /name or /name:"value".
	/// </summary>
	public abstract class BaseCommandLineGenerator
	{
		private const string ProgramFileName = "sytatorsqlcmd.exe";

		/// <summary>
		/// The command line with the attributes in the order given; the first is the command.
		/// </summary>
		public string GetCommandLineText(IEnumerable<string> attributes)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('"').Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgramFileName)).Append('"');
			foreach (string attribute in attributes)
			{
				sb.Append(" /").Append(attribute);
				string value = GetAttributeValue(attribute);
				if (value != null)
				{
					sb.Append(":\"").Append(value.Replace("\"", "\"\"")).Append('"');
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The value written with the attribute; null writes the attribute alone.
		/// </summary>
		protected abstract string GetAttributeValue(string attribute);
	}
}
