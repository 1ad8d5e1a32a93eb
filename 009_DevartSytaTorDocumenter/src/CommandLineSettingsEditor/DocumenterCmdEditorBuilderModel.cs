using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	/// <summary>
	/// The "document" command line of the settings editor: the program (quoted), the verb and one
	/// switch per attribute switched on (the attribute's key is the switch's name), each with its value
	/// from the parameters.
	/// </summary>
	internal class DocumenterCmdEditorBuilderModel : CmdEditorBuilderModel
	{
		private const string ProgramFileName = "sytatorsqlcmd.exe";

		public DocumenterCmdEditorBuilderModel(IIocContainer container, DocumenterCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		public override string GetCmdText()
		{
			var sb = new StringBuilder();
			sb.Append('"').Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgramFileName)).Append('"');
			sb.Append(" /document");
			foreach (string key in AttributesToEnabledStatus.Where(a => a.Value && a.Key != "pause").Select(a => a.Key))
			{
				string value = GetSwitchValue(key);
				if (value == null)
					continue;
				sb.Append(" /").Append(key).Append(':').Append(Quote(value));
			}
			if (AttributesToEnabledStatus["pause"])
			{
				sb.AppendLine().Append("pause");
			}
			return sb.ToString();
		}

		public override string GetGeneratorType()
		{
			return "Documenter";
		}

		/// <summary>
		/// The value of the parameters' field that carries the switch; null when it has none.
		/// </summary>
		private string GetSwitchValue(string key)
		{
			FieldInfo field = typeof(DocumenterCommandLineParameters).GetFields(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(f => f.GetCustomAttributes(typeof(DocumenterCommandLineParameters.SwitchAttribute), false).Cast<DocumenterCommandLineParameters.SwitchAttribute>().Any(a => a.Name == key));
			if (field == null)
				return null;
			object value = field.GetValue(Parameters);
			if (value == null)
				return null;
			if (value is bool)
				return (bool)value ? "true" : "false";
			string text = value.ToString();
			return text.Length == 0 ? null : text;
		}

		/// <summary>
		/// Quotes a value that holds white space or quotes (a quote is doubled).
		/// </summary>
		private static string Quote(string value)
		{
			if (value.Any(c => char.IsWhiteSpace(c) || c == '"'))
				return "\"" + value.Replace("\"", "\"\"") + "\"";
			return value;
		}
	}
}
