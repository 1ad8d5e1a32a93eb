using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// The model of a command-line settings editor: the parameters it edits, the attributes it
	/// offers and whether each is switched on (AttributesToEnabledStatus, which always holds the
	/// editor's "pause" entry), and the command-line text they give (GetCmdText).
	/// </summary>
	public abstract class CmdEditorBuilderModel
	{
		/// <summary>
		/// The command-line program, beside the running program.
		/// </summary>
		private const string ProgramFileName = "sytatorsqlcmd.exe";

		protected readonly Dictionary<string, string> attributeDescriptions = new Dictionary<string, string>();

		private readonly Dictionary<string, bool> attributesToEnabledStatus = new Dictionary<string, bool>();

		protected CmdEditorBuilderModel(IIocContainer container, BaseCommandLineParameters parameters)
		{
			Container = container;
			Parameters = Devart.ComponentModel.Argument.VerifyNotNull(parameters, "parameters");
			attributesToEnabledStatus["pause"] = false;
			InitializeDescriptions();
		}

		/// <summary>
		/// Raised when a value of the parameters is changed through the editor.
		/// </summary>
		public event EventHandler ModelDataChanged;

		public IIocContainer Container { get; private set; }

		public BaseCommandLineParameters Parameters { get; private set; }

		/// <summary>
		/// The attributes of the editor, as its builder made them.
		/// </summary>
		public IList<CmdAttributeModel> Attributes { get; internal set; }

		/// <summary>
		/// Each attribute's key and whether it is switched on, in the order of the editor.
		/// </summary>
		public IDictionary<string, bool> AttributesToEnabledStatus
		{
			get { return attributesToEnabledStatus; }
		}

		/// <summary>
		/// The text of the command line (a batch file's text) for the attributes switched on.
		/// </summary>
		public abstract string GetCmdText();

		/// <summary>
		/// The name of the generator the editor's text comes from.
		/// </summary>
		public virtual string GetGeneratorType()
		{
			return null;
		}

		/// <summary>
		/// The description of an attribute; null when it has none.
		/// </summary>
		public string GetAttributeDescription(string attributeKey)
		{
			string description;
			return attributeKey != null && attributeDescriptions.TryGetValue(attributeKey, out description) ? description : null;
		}

		/// <summary>
		/// Adds the descriptions of the attributes; a derived model adds its own after the base.
		/// </summary>
		protected virtual void InitializeDescriptions()
		{
			attributeDescriptions["pause"] = "Waits for a key press after the command has run.";
			attributeDescriptions["execute"] = "Runs the script file on the server after it has been written.";
			attributeDescriptions["errorcode"] = "Ends the batch file with the exit code of the script run when it fails.";
		}

		/// <summary>
		/// With "execute" switched on and a script file, appends the command line that runs the
		/// script through the command-line program; with "errorcode" switched on as well, the
		/// batch file ends with that command's exit code when it fails.
		/// </summary>
		protected void AppendExecute(StringBuilder sb, string scriptPath)
		{
			if (string.IsNullOrEmpty(scriptPath) || !IsEnabled("execute"))
			{
				return;
			}
			sb.AppendLine();
			sb.Append('"').Append(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgramFileName)).Append('"');
			sb.Append(" /execute /inputfile:\"").Append(scriptPath.Replace("\"", "\"\"")).Append('"');
			if (IsEnabled("errorcode"))
			{
				sb.AppendLine().Append("if errorlevel 1 exit /b %errorlevel%");
			}
		}

		/// <summary>
		/// Tells the editor's attributes that a value of the parameters has changed.
		/// </summary>
		public void OnModelDataChanged()
		{
			EventHandler handler = ModelDataChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private bool IsEnabled(string attributeKey)
		{
			bool enabled;
			return attributesToEnabledStatus.TryGetValue(attributeKey, out enabled) && enabled;
		}
	}
}
