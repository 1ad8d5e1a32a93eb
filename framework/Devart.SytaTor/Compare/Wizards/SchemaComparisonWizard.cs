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

		private SchemaComparison schemaComparison;
		private SchemaComparisonWizardController controller;

		protected SchemaComparisonWizard(IIocContainer container)
			: base(container)
		{
			schemaComparison = CreateSchemaComparison();
			if (schemaComparison.Options.ComparisonOptions == null)
			{
				schemaComparison.Options.ComparisonOptions = new SchemaComparisonOptions();
			}
		}

		/// <summary>
		/// The comparison the wizard's pages edit.
		/// </summary>
		public SchemaComparison SchemaComparison
		{
			get { return schemaComparison; }
			set { schemaComparison = value; }
		}

		/// <summary>
		/// The comparison document the result is shown in; null: a new one is opened.
		/// </summary>
		public Devart.Shell.Common.Document.Document Document { get; set; }

		/// <summary>
		/// Tells what a run again does afresh: the container's SchemaComparisonWizardController.
		/// </summary>
		public SchemaComparisonWizardController Controller
		{
			get
			{
				if (controller == null)
				{
					controller = Container != null && Container.IsRegistered<SchemaComparisonWizardController>()
						? Container.Resolve<SchemaComparisonWizardController>(Container)
						: new SchemaComparisonWizardController(Container);
				}
				return controller;
			}
		}

		/// <summary>
		/// Enables or disables buttons of the wizard's form (for its pages).
		/// </summary>
		public new void SetButtonsState(WizardButtons buttons, bool enabled)
		{
			base.SetButtonsState(buttons, enabled);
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
			Controller.UpdateCompareChanges(schemaComparison);
			schemaComparison.Compare();
			Controller.ComparisonSettingsStorage.StoreSettings(schemaComparison);
			Controller.CompareOperations = CompareOperationType.None;
			wizardResult.State = WizardResultState.Successful;
			OnComparisonDone();
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
		}

		/// <summary>
		/// Called once the comparison is done: a new comparison document (the container's
		/// "SchemaCompare" document factory) shows the result when the wizard has no document yet;
		/// raises ComparisonDone.
		/// </summary>
		protected virtual void OnComparisonDone()
		{
			if (Document == null && Container != null && ServiceManager.Windows != null)
			{
				string moniker = "SchemaComparison" + (++documentCount).ToString(System.Globalization.CultureInfo.InvariantCulture) + ".scomp";
				Document = OpenResultDocument(Container, "SchemaCompare", moniker, new SchemaComparisonDocumentData(schemaComparison));
			}
			ComparisonDone?.Invoke(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// A new document of the container's comparison document factory (factoryKey) that shows
		/// a comparison's result in a window (a schema or a data comparison wizard's).
		/// </summary>
		internal static Devart.Shell.Common.Document.Document OpenResultDocument(IIocContainer container, string factoryKey, string moniker, IDocumentData data)
		{
			Devart.Shell.Common.Document.Document document = container.Resolve<IDocumentFactory>(factoryKey).CreateDocument(moniker, data) as Devart.Shell.Common.Document.Document;
			if (document != null)
			{
				document.IsNew = true;
				ServiceManager.Windows.CreateDocumentWindow(document);
			}
			return document;
		}

		private static int documentCount;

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

		internal static void AddSide(List<string> lines, string side, IMetadataProvider provider)
		{
			DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
			if (database != null && database.ConnectionSupport != null)
			{
				lines.Add("/" + side + " connection:\"" + database.ConnectionSupport.ConnectionString + "\" database:\"" + database.SchemaName + "\"");
			}
		}
	}
}
