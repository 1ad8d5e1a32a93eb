using System;
using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Where the errors of source-control operations go: each is written to the Source Control
	/// pane of the output window (when the shell has one) and kept in Errors.
	/// </summary>
	public class SourceControlErrorTarget
	{
		/// <summary>
		/// The pane of the output window the errors are written to.
		/// </summary>
		public const string OutputPane = "Source Control";

		private readonly List<string> errors = new List<string>();

		/// <summary>
		/// The errors reported, as written ("operation: message").
		/// </summary>
		public IList<string> Errors
		{
			get { return errors; }
		}

		/// <summary>
		/// Reports the error the operation failed with.
		/// </summary>
		public void Report(string operation, Exception exception)
		{
			if (exception == null)
			{
				return;
			}
			string text = operation + ": " + exception.Message;
			errors.Add(text);
			IOutputService output = ServiceManager.Output;
			if (output != null)
			{
				output.OutputString(OutputPane, text + Environment.NewLine, false);
			}
		}
	}
}
