/*
 * Configures the settings editor for the document command line. The overrides supply what
 * CmdEditorBuilder asks for: InitializeModel wraps the parameters in a
 * DocumenterCmdEditorBuilderModel, and for each attribute key the name, enabled state, input state
 * and value model are looked up. Values move between the editor and
 * DocumenterCommandLineParameters through one IAttributeValueConverter per key.
 */
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.Documenter.CommandLineSettingsEditor
{
	/// <summary>
	/// Builds the settings editor of the "document" command line over the documenter's value
	/// converters; an attribute starts switched on when the parameters hold a value for it.
	/// </summary>
	internal class DocumenterCmdEditorBuilder : CmdEditorBuilder
	{
		public DocumenterCmdEditorBuilder(IIocContainer container, DocumenterCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		public override string MainAttributeName
		{
			get { return "document"; }
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			// The cast relies on the parameters being DocumenterCommandLineParameters, which is
			// the type the constructor accepts.
			BuilderModel = new DocumenterCmdEditorBuilderModel(Container, (DocumenterCommandLineParameters)parameters);
		}

		/// <summary>
		/// The order of the editor's list; "output" is captioned after the format.
		/// </summary>
		protected override IList<CmdAttributeModel> BuildAttributesModel()
		{
			// Output is built directly as an OutputPathAttributeViewModel, using the same name,
			// enabled-state and value-model lookups the other keys go through, so its caption
			// follows the chosen format.
			return new List<CmdAttributeModel>
			{
				GetAttributeModel("connection"),
				GetAttributeModel("projfile"),
				GetAttributeModel("database"),
				GetAttributeModel("format"),
				GetAttributeModel("path"),
				new OutputPathAttributeViewModel(new GeneralAttributeProperties("output", GetAttributeName("output"), GetAttributeEnabledStatus("output"), true, GetAttributeValueModel("output"), null), BuilderModel, null, null),
				GetAttributeModel("title"),
				GetAttributeModel("description"),
				GetAttributeModel("logo"),
				GetAttributeModel("author"),
				GetAttributeModel("copyright"),
				GetAttributeModel("created"),
				GetAttributeModel("header"),
				GetAttributeModel("timestamp")
			};
		}

		protected override bool GetAttributeInputState(string attributeKey)
		{
			// Timestamp and format take no typed value; every other key does.
			return attributeKey != "timestamp" && attributeKey != "format";
		}

		protected override string GetAttributeName(string attributeKey)
		{
			if (attributeKey == "output")
			{
				var parameters = (DocumenterCommandLineParameters)BuilderModel.Parameters;
				// Only a Pdf format makes the output a single file; any other format, or none
				// chosen yet, captions it as a folder.
				return parameters.DocumentFormat != FileFormat.Pdf ? DocumenterSR.DocumenterCmdEditor_OutputFolder : DocumenterSR.DocumenterCmdEditor_OutputFile;
			}
			return base.GetAttributeName(attributeKey);
		}

		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			var parameters = (DocumenterCommandLineParameters)BuilderModel.Parameters;
			// An attribute starts switched on exactly when its parameter holds a value: a
			// non-empty string, a chosen format, or a timestamp equal to true.
			switch (attributeKey)
			{
				case "connection":
					return !string.IsNullOrEmpty(parameters.Connection);
				case "projfile":
					return !string.IsNullOrEmpty(parameters.ProjFile);
				case "database":
					return !string.IsNullOrEmpty(parameters.Databases);
				case "format":
					return parameters.DocumentFormat.HasValue;
				case "path":
					return !string.IsNullOrEmpty(parameters.Path);
				case "output":
					return !string.IsNullOrEmpty(parameters.Output);
				case "title":
					return !string.IsNullOrEmpty(parameters.DocTitle);
				case "description":
					return !string.IsNullOrEmpty(parameters.DocDescription);
				case "logo":
					return !string.IsNullOrEmpty(parameters.DocLogo);
				case "author":
					return !string.IsNullOrEmpty(parameters.Author);
				case "copyright":
					return !string.IsNullOrEmpty(parameters.Copyright);
				case "created":
					return !string.IsNullOrEmpty(parameters.Created);
				case "header":
					return !string.IsNullOrEmpty(parameters.Header);
				case "timestamp":
					return parameters.Timestamp == true;
				default:
					// Keys not listed fall back to the base class.
					return base.GetAttributeEnabledStatus(attributeKey);
			}
		}

		protected override CmdAttributeValueModel GetAttributeValueModel(string attributeKey)
		{
			IAttributeValueConverter converter = GetConverter(attributeKey);
			// Keys without a converter, such as format, header and timestamp, get no value model.
			return converter == null ? null : new CmdAttributeValueModel(BuilderModel, converter);
		}

		private static IAttributeValueConverter GetConverter(string attributeKey)
		{
			// A new converter is created on every call, so no converter carries state from one
			// lookup to the next.
			switch (attributeKey)
			{
				case "connection":
					return new ConnectionAttributeValueConverter();
				case "projfile":
					return new ProjFileKeyAttributeDialogValueConverter();
				case "database":
					return new DatabaseAttributeValueConverter();
				case "path":
					return new PathAttributeDialogValueConverter();
				case "output":
					return new OutputAttributeDialogValueConverter();
				case "title":
					return new DocTitleAttributeValueConverter();
				case "description":
					return new DocDescriptionAttributeValueConverter();
				case "logo":
					return new DocLogoKeyAttributeDialogValueConverter();
				case "author":
					return new AuthorAttributeValueConverter();
				case "copyright":
					return new CopyrightAttributeValueConverter();
				case "created":
					return new CreatedAttributeValueConverter();
				default:
					return null;
			}
		}

		/// <summary>
		/// The connection string, typed in.
		/// </summary>
		private class ConnectionAttributeValueConverter : IAttributeValueConverter
		{
			public object GetValueFromModel(CmdEditorBuilderModel model)
			{
				return ((DocumenterCommandLineParameters)model.Parameters).Connection;
			}

			/// <summary>
			/// A value that is not a string clears the connection to null.
			/// </summary>
			public void SetValueToModel(CmdEditorBuilderModel model, object value)
			{
				((DocumenterCommandLineParameters)model.Parameters).Connection = value as string;
			}
		}
	}
}
