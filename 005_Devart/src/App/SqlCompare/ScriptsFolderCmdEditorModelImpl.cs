/*
 * Extends the scripts-folder command-line model so that gathering enabled attributes also copies
 * the decrypt status into the parameters' NeedDecrypt flag.
 */
using System.Collections.Generic;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.Data.Interfaces;
using Devart.Shell;

namespace App.SqlCompare
{
	internal class ScriptsFolderCmdEditorModelImpl : ScriptsFolderCmdEditorModel
	{
		public ScriptsFolderCmdEditorModelImpl(IIocContainer container, ScriptsFolderCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		protected override List<string> GetEnabledAttributes()
		{
			List<string> attributes = base.GetEnabledAttributes();
			(base.Parameters as ScriptsFolderCommandLineParameters).NeedDecrypt = base.AttributesToEnabledStatus["decrypt"];
			// The decrypt name is appended only when its status is false; when it is true, the
			// base list is returned unchanged.
			if (!base.AttributesToEnabledStatus["decrypt"])
			{
				attributes.Add("decrypt");
			}
			return attributes;
		}
	}
}
