/*
 * Builds the command-line text of a schema export: the quoted path of sytatorsqlcmd.exe in the
 * application's base directory, then /script, then each enabled attribute except execute,
 * errorcode and pause, as /key or /key:"value". Only connection, database and outputfile get
 * values from the parameters, so any other enabled attribute is written as a bare flag.
 * AppendExecute gets the output file, and an enabled pause adds a second line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// Writes the command line of a schema export: the "script" command with its enabled
	/// attributes; connection, database and outputfile carry the values of the parameters.
	/// </summary>
	public class SchemaExportCmdEditorBuilderModel : CmdEditorBuilderModel
	{
		private const string ProgramFileName = "sytatorsqlcmd.exe";

		public SchemaExportCmdEditorBuilderModel(IIocContainer container, SchemaExportCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		public override string GetCmdText()
		{
			SchemaExportCommandLineParameters parameters = (SchemaExportCommandLineParameters)Parameters;
			StringBuilder sb = new StringBuilder();
			// The path is quoted so that a base directory with spaces stays one argument.
			sb.Append('"').Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgramFileName)).Append('"');
			sb.Append(" /script");
			// "execute" and "errorcode" are written by AppendExecute with the script path, and
			// "pause" goes last on its own line.
			foreach (string key in AttributesToEnabledStatus.Where(el => el.Value && el.Key != "pause" && el.Key != "execute" && el.Key != "errorcode").Select(el => el.Key))
			{
				string value = GetAttributeValue(parameters, key);
				sb.Append(" /").Append(key);
				if (value != null)
				{
					// Inner double quotes are doubled, so the database a"b is written as
					// /database:"a""b".
					sb.Append(":\"").Append(value.Replace("\"", "\"\"")).Append('"');
				}
			}
			AppendExecute(sb, parameters.OutputFile);
			bool pause;
			// A missing pause key counts as disabled, so no pause line is written.
			if (AttributesToEnabledStatus.TryGetValue("pause", out pause) && pause)
			{
				sb.AppendLine().Append("pause");
			}
			return sb.ToString();
		}

		public override string GetGeneratorType()
		{
			return "SchemaExport";
		}

		protected override void InitializeDescriptions()
		{
			base.InitializeDescriptions();
			attributeDescriptions["connection"] = "The connection string of the server the scripts are generated from.";
			attributeDescriptions["database"] = "The database whose objects are scripted.";
			attributeDescriptions["outputfile"] = "The script file written.";
		}

		private static string GetAttributeValue(SchemaExportCommandLineParameters parameters, string key)
		{
			switch (key)
			{
				case "connection":
					// A null becomes empty, so the attribute is still written with a value, as
					// /connection:"", and not as a bare flag.
					return parameters.ConnectionString ?? string.Empty;
				case "database":
					return parameters.Database ?? string.Empty;
				case "outputfile":
					return parameters.OutputFile ?? string.Empty;
				default:
					return null;
			}
		}
	}
}
