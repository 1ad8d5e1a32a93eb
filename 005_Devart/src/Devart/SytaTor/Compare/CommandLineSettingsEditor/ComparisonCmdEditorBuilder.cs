/*
 * Builds the command-line editor for a comparison. The builder picks the main switch from the
 * comparison type, offers four attributes (source, target, compfile, sync) and decides which of
 * them start enabled. Its nested model turns the enabled attributes into one command line, and it
 * keeps a reference to the builder so it can read MainAttributeName when the text is built.
 * MainAttributeName and GetAttributeEnabledStatus both cast BuilderModel.Parameters, which
 * InitializeModel sets, to CompareCommandLineParameters.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// Builds the command-line settings editor of a comparison or synchronization: the command,
	/// each side's connection and database, the comparison document and the synchronization
	/// script file.
	/// </summary>
	public class ComparisonCmdEditorBuilder : CmdEditorBuilder
	{
		public ComparisonCmdEditorBuilder(IIocContainer container, CompareCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		public override string MainAttributeName
		{
			// Any comparison type other than SchemaCompare yields "datacompare".
			get { return ((CompareCommandLineParameters)BuilderModel.Parameters).ComparisonType == ComparisonType.SchemaCompare ? "schemacompare" : "datacompare"; }
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			BuilderModel = new ComparisonCmdEditorModel(Container, (CompareCommandLineParameters)parameters, this);
		}

		protected override IList<CmdAttributeModel> BuildAttributesModel()
		{
			// The array order is the order the attributes are offered in; GetAttributeModel turns
			// each key into its model.
			return new[] { "source", "target", "compfile", "sync" }.Select(GetAttributeModel).ToList();
		}

		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			CompareCommandLineParameters parameters = (CompareCommandLineParameters)BuilderModel.Parameters;
			// compfile and sync start enabled only when their file is set, and every other key
			// (source, target) is always enabled. Example: CompFile null and SyncFile "out.sql"
			// give compfile off and sync on.
			return attributeKey == "compfile" ? parameters.CompFile != null : attributeKey != "sync" || parameters.SyncFile != null;
		}

		/// <summary>
		/// The model: its text is the command and the attributes switched on, one line.
		/// </summary>
		private sealed class ComparisonCmdEditorModel : CmdEditorBuilderModel
		{
			private readonly ComparisonCmdEditorBuilder builder;

			public ComparisonCmdEditorModel(IIocContainer container, CompareCommandLineParameters parameters, ComparisonCmdEditorBuilder builder)
				: base(container, parameters)
			{
				this.builder = builder;
			}

			public override string GetCmdText()
			{
				CompareCommandLineParameters parameters = (CompareCommandLineParameters)Parameters;
				// The main switch always comes first, e.g. "/schemacompare"; enabled attributes
				// follow in the order AttributesToEnabledStatus yields them.
				List<string> args = new List<string> { "/" + builder.MainAttributeName };
				foreach (KeyValuePair<string, bool> attribute in AttributesToEnabledStatus.Where(a => a.Value))
				{
					switch (attribute.Key)
					{
						case "source":
							args.Add(Side("source", parameters.SourceProvider));
							break;
						case "target":
							args.Add(Side("target", parameters.TargetProvider));
							break;
						case "compfile":
							// The path is wrapped in double quotes so that a path with spaces
							// stays one argument.
							args.Add("/compfile:\"" + parameters.CompFile + "\"");
							break;
						case "sync":
							args.Add("/sync:\"" + parameters.SyncFile + "\"");
							break;
					}
				}
				// Example: a schema compare with source and sync enabled gives /schemacompare
				// /source connection:"..." database:"..." /sync:"C:\s.sql".
				return string.Join(" ", args);
			}

			private static string Side(string side, IMetadataProvider provider)
			{
				DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
				// Only a database side with connection support gets connection and database parts.
				// A snapshot, a folder, any other provider or a null provider yields the bare
				// switch, such as "/target".
				return database != null && database.ConnectionSupport != null
					? "/" + side + " connection:\"" + database.ConnectionSupport.ConnectionString + "\" database:\"" + database.SchemaName + "\""
					: "/" + side;
			}
		}
	}
}
