using System.Collections.Generic;

using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// Builds the command-line editor of a schema export; a provider names the main attribute and
	/// makes the model.
	/// </summary>
	public abstract class SchemaExportCmdEditorBuilder : CmdEditorBuilder
	{
		protected SchemaExportCmdEditorBuilder(IIocContainer container, SchemaExportCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		/// <summary>
		/// The attributes in the order the editor shows them.
		/// </summary>
		protected override IList<CmdAttributeModel> BuildAttributesModel()
		{
			return new List<CmdAttributeModel>
			{
				GetAttributeModel("connection"),
				GetAttributeModel("database"),
				GetAttributeModel("outputfile"),
				GetAttributeModel("execute"),
				GetAttributeModel("errorcode"),
				GetAttributeModel("pause")
			};
		}

		/// <summary>
		/// The connection, the database and the output file are always written.
		/// </summary>
		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			return attributeKey == "connection" || attributeKey == "database" || attributeKey == "outputfile";
		}

		/// <summary>
		/// "errorcode" needs "execute".
		/// </summary>
		protected override AttributeDependencyChecker GetAttributeDependencyCheker(string attributeKey)
		{
			if (attributeKey == "errorcode")
			{
				return p => BuilderModel.AttributesToEnabledStatus["execute"];
			}
			return null;
		}
	}
}
