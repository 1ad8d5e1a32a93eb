/*
 * Adds a "decrypt" attribute to the scripts-folder command-line editor. The attribute list gains a
 * decrypt entry that takes its display name from a resource string and has no value editor. Its
 * enabled state follows the NeedDecrypt flag on the model's parameters.
 */
using System.Collections.Generic;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlCompare
{
	internal class ScriptsFolderCmdEditorBuilderImpl : ScriptsFolderCmdEditorBuilder
	{
		public ScriptsFolderCmdEditorBuilderImpl(IIocContainer container, ScriptsFolderCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		protected override IList<CmdAttributeViewModel> BuildAttributesViewModel()
		{
			IList<CmdAttributeViewModel> attributes = base.BuildAttributesViewModel();
			// Places decrypt at index 2, after the first two base entries, so the base list must
			// already hold at least two items for this insert to succeed.
			attributes.Insert(2, base.GetAttributeViewModel("decrypt", null, false, true));
			return attributes;
		}

		protected override string GetAttributeName(string attributeName)
		{
			if (attributeName == "decrypt")
			{
				return MsSqlSR.SchemaComparison_DecryptEncryptedObjects;
			}
			return base.GetAttributeName(attributeName);
		}

		protected override CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeName)
		{
			if (attributeName == "decrypt")
			{
				// Decrypt is a bare on/off switch, so no value view model is supplied for it.
				return null;
			}
			return base.GetAttributeValueViewModel(attributeName);
		}

		protected override bool GetAttributeEnabledStatus(string attributeName)
		{
			// Decrypt's enabled status is NeedDecrypt on the model's parameters, cast to the
			// scripts-folder type; other names defer to the base class.
			ScriptsFolderCommandLineParameters parameters = (ScriptsFolderCommandLineParameters)base.Model.Parameters;
			if (attributeName == "decrypt")
			{
				return parameters.NeedDecrypt;
			}
			return base.GetAttributeEnabledStatus(attributeName);
		}
	}
}
