using System.Collections.Generic;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that sets up a schema comparison: its pages edit SchemaComparison; executing it
	/// compares the two sides (SchemaComparison.Result holds the pairs) and hands the comparison
	/// to OnComparisonDone.
	/// </summary>
	public abstract class SchemaComparisonWizard : SytaTorWizard, ISchemaComparisonWizard
	{
		/// <summary>
		/// The key of the page where the source and the target are chosen.
		/// </summary>
		public const string SourceTargetPageKey = "PageSchemaComparisonSourceTarget";

		private readonly SchemaComparison schemaComparison;

		protected SchemaComparisonWizard(IIocContainer container)
			: base(container)
		{
			schemaComparison = CreateSchemaComparison();
		}

		/// <summary>
		/// The comparison the wizard's pages edit.
		/// </summary>
		public SchemaComparison SchemaComparison
		{
			get { return schemaComparison; }
		}

		/// <summary>
		/// Whether the options page offers to save the comparison as command-line arguments.
		/// </summary>
		protected virtual bool AllowSaveToCommandLine
		{
			get { return false; }
		}

		/// <summary>
		/// Raised once the comparison is done (on the wizard's thread).
		/// </summary>
		public event System.EventHandler ComparisonDone;

		protected virtual SchemaComparison CreateSchemaComparison()
		{
			return new SqlSchemaComparison();
		}

		/// <summary>
		/// True when both sides are chosen; derived wizards add their own checks.
		/// </summary>
		protected virtual bool CheckConnectionsValid()
		{
			return schemaComparison.SourceProvider != null && schemaComparison.TargetProvider != null;
		}

		/// <summary>
		/// True when a side is a scripts folder.
		/// </summary>
		protected bool CompareWithScripts()
		{
			return IsScripts(schemaComparison.SourceProvider) || IsScripts(schemaComparison.TargetProvider);
		}

		private static bool IsScripts(IMetadataProvider provider)
		{
			return provider != null && (provider.Type & StorageTypes.Folder) == StorageTypes.Folder;
		}

		protected override bool IsPageValid(string pageKey)
		{
			if (pageKey == SourceTargetPageKey)
			{
				return CheckConnectionsValid();
			}
			return base.IsPageValid(pageKey);
		}

		protected override bool IsWizardValid()
		{
			return CheckConnectionsValid();
		}

		/// <summary>
		/// Compares the two sides.
		/// </summary>
		protected override void DoExecuteInternal()
		{
			schemaComparison.Compare();
			wizardResult.State = WizardResultState.Successful;
			OnComparisonDone();
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
		}

		/// <summary>
		/// Called once the comparison is done; raises ComparisonDone.
		/// </summary>
		protected virtual void OnComparisonDone()
		{
			ComparisonDone?.Invoke(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Writes the command-line arguments that run the comparison as set up to a file, one
		/// argument a line: /schemacompare, then each side's connection and database.
		/// </summary>
		public virtual void SaveArgumentsFile(string fileName)
		{
			List<string> lines = new List<string> { "/schemacompare" };
			AddSide(lines, "source", schemaComparison.SourceProvider);
			AddSide(lines, "target", schemaComparison.TargetProvider);
			File.WriteAllLines(fileName, lines, Encoding.UTF8);
		}

		private static void AddSide(List<string> lines, string side, IMetadataProvider provider)
		{
			DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
			if (database != null && database.ConnectionSupport != null)
			{
				lines.Add("/" + side + " connection:\"" + database.ConnectionSupport.ConnectionString + "\" database:\"" + database.SchemaName + "\"");
			}
		}
	}
}
