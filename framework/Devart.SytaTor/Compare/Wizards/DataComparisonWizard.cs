using System.Collections.Generic;
using System.IO;
using System.Text;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that sets up a data comparison: its pages edit the controller's DataComparison;
	/// executing it compares the rows of the two sides.
	/// </summary>
	public abstract class DataComparisonWizard : SytaTorWizard, IDataComparisonWizard
	{
		private DataComparisonWizardController controller;

		protected DataComparisonWizard(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// Checks the pages and keeps the comparison: the container's DataComparisonWizardController.
		/// </summary>
		public DataComparisonWizardController Controller
		{
			get
			{
				if (controller == null)
				{
					controller = Container != null && Container.IsRegistered<DataComparisonWizardController>()
						? Container.Resolve<DataComparisonWizardController>(Container)
						: new DataComparisonWizardController(Container);
					controller.Wizard = this;
				}
				return controller;
			}
		}

		/// <summary>
		/// Whether the options page offers to save the comparison as command-line arguments.
		/// </summary>
		protected virtual bool AllowSaveToCommandLine
		{
			get { return false; }
		}

		protected override bool IsPageValid(string pageKey)
		{
			return Controller.IsPageValid(pageKey) && base.IsPageValid(pageKey);
		}

		protected override bool IsWizardValid()
		{
			return Controller.IsPageValid(DataComparisonWizardController.ConnectionsPageKey);
		}

		/// <summary>
		/// The comparison document the result is shown in; null: a new one is opened.
		/// </summary>
		public Devart.Shell.Common.Document.Document Document { get; set; }

		/// <summary>
		/// Compares the rows of the two sides; when the sides changed since the tables were paired
		/// (GenerateXmlMappings), every pair of MapTables is compared.
		/// </summary>
		protected override void DoExecuteInternal()
		{
			DataComparison dataComparison = Controller.DataComparison;
			if ((Controller.CompareOperations & CompareOperationType.GenerateXmlMappings) != 0)
			{
				IList<DataComparisonObject> pairs = dataComparison.MapTables();
				dataComparison.Objects.Clear();
				foreach (DataComparisonObject pair in pairs)
				{
					dataComparison.Objects.Add(pair);
				}
			}
			Controller.UpdateCompareChanges(dataComparison);
			dataComparison.Compare();
			Controller.ComparisonSettingsStorage.StoreSettings(dataComparison);
			Controller.CompareOperations = CompareOperationType.None;
			wizardResult.State = WizardResultState.Successful;
			OnComparisonDone();
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
		}

		/// <summary>
		/// Called once the comparison is done: a new comparison document (the container's
		/// "DataCompare" document factory) shows the result when the wizard has no document yet.
		/// </summary>
		protected virtual void OnComparisonDone()
		{
			if (Document == null && Container != null && ServiceManager.Windows != null)
			{
				string moniker = "DataComparison" + (++documentCount).ToString(System.Globalization.CultureInfo.InvariantCulture) + ".dcomp";
				Document = SchemaComparisonWizard.OpenResultDocument(Container, "DataCompare", moniker, new DataComparisonDocumentData(Controller.DataComparison));
			}
		}

		private static int documentCount;

		/// <summary>
		/// Writes the command-line arguments that run the comparison as set up to a file, one
		/// argument a line: /datacompare, then each side's connection and database.
		/// </summary>
		public virtual void SaveArgumentsFile(string fileName)
		{
			List<string> lines = new List<string> { "/datacompare" };
			SchemaComparisonWizard.AddSide(lines, "source", Controller.DataComparison.SourceProvider);
			SchemaComparisonWizard.AddSide(lines, "target", Controller.DataComparison.TargetProvider);
			File.WriteAllLines(fileName, lines, Encoding.UTF8);
		}
	}
}
