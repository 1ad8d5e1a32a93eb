/*
 * Adapters between a command-line settings editor and the documenter's parameters. Three
 * converters cast the editor model's Parameters to DocumenterCommandLineParameters, and each reads
 * or writes one string: title, databases or description. The output-path view model renames its
 * attribute to "file" or "folder" each time the model's data changes. The interface declares
 * content generation from a doc model and resource path lookup by type and name.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;

namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	public class DocTitleAttributeValueConverter : IAttributeValueConverter
	{
		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			// Throws InvalidCastException if the model holds any parameters type other than
			// DocumenterCommandLineParameters; the other converters share this precondition.
			return ((DocumenterCommandLineParameters)model.Parameters).DocTitle;
		}

		/// <summary>
		/// A null value is stored as is, but a non-string value makes the cast throw.
		/// </summary>
		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			((DocumenterCommandLineParameters)model.Parameters).DocTitle = (string)value;
		}
	}
}
namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	public class DatabaseAttributeValueConverter : IAttributeValueConverter
	{
		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			return ((DocumenterCommandLineParameters)model.Parameters).Databases;
		}

		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			((DocumenterCommandLineParameters)model.Parameters).Databases = (string)value;
		}
	}
}
namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	public class DocDescriptionAttributeValueConverter : IAttributeValueConverter
	{
		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			return ((DocumenterCommandLineParameters)model.Parameters).DocDescription;
		}

		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			((DocumenterCommandLineParameters)model.Parameters).DocDescription = (string)value;
		}
	}
}
namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	internal class OutputPathAttributeViewModel : CmdAttributeViewModel
	{
		public OutputPathAttributeViewModel(GeneralAttributeProperties attributeProperties, CmdEditorBuilderModel editorModel, CmdAttributeViewModel parentAttribute, CmdAttributeValueViewModel parentAttributeValue)
			: base(attributeProperties, editorModel, parentAttribute, parentAttributeValue)
		{
			// The label is only recomputed on this event, so until the first change it keeps the
			// name set by the base constructor. The model also keeps this view model referenced
			// through the handler.
			editorModel.ModelDataChanged += OnModelDataChanged;
		}

		private void OnModelDataChanged(object sender, EventArgs e)
		{
			DocumenterCommandLineParameters documenterCommandLineParameters = (DocumenterCommandLineParameters)base.Model.Parameters;
			// A PDF is a single output file, so the label is OutputFile; any other format gets
			// OutputFolder.
			AttributeName = ((documenterCommandLineParameters.DocumentFormat != FileFormat.Pdf) ? DocumenterSR.DocumenterCmdEditor_OutputFolder : DocumenterSR.DocumenterCmdEditor_OutputFile);
			// Bound views only refresh the label after this notification.
			OnPropertyChanged("AttributeName");
		}
	}
}
namespace Devart.SytaTor.Documenter
{
	internal interface IDocContentGenerator
	{
		string GenerateContent(IDocModel model);

		string GetResourcePath(ResourceType resourceType, string name);
	}
}
