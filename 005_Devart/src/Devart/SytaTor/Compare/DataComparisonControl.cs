using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare.UI.DataComparison;
using Devart.SytaTor.Compare.Wizards;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The result of a data comparison: a row for each table pair with its number of rows in each
	/// state and, below it, the rows of the focused pair with each row's state and the values of
	/// both sides (the container's ConflictCompareController fills them); Synchronize runs the
	/// data synchronization wizard on the included pairs.
	/// </summary>
	public class DataComparisonControl : ComparisonControl<DataComparisonObject>
	{
		private DataComparisonResultsControl resultsControl;
		private ConflictCompareController conflictController;
		private Cache.IDataSerializer dataSerializer;

		public DataComparisonControl(IIocContainer container)
			: base(container)
		{
			conflictController = container != null && container.IsRegistered<ConflictCompareController>()
				? container.Resolve<ConflictCompareController>(resultsControl, resultsControl.GridControl, resultsControl.GridView)
				: new ConflictCompareController(resultsControl, resultsControl.GridControl, resultsControl.GridView);
			dataSerializer = container != null && container.IsRegistered<Cache.IDataSerializer>() ? container.Resolve<Cache.IDataSerializer>() : new Cache.DataSerializer();
			mainView.FocusedRowChanged += delegate { ShowRows(); };
		}

		/// <summary>
		/// The synchronization of the comparison's pairs (made when a comparison is shown).
		/// </summary>
		public DataSynchronization Synchronization { get; protected set; }

		/// <summary>
		/// Shows the rows of the focused pair.
		/// </summary>
		public ConflictCompareController ConflictController
		{
			get { return conflictController; }
		}

		protected override bool CanSynchronize
		{
			get { return Synchronization != null && Synchronization.SourceProvider != null && Synchronization.TargetProvider != null; }
		}

		protected override Control CreateDetailsControl()
		{
			resultsControl = new DataComparisonResultsControl { Dock = DockStyle.Fill };
			return resultsControl;
		}

		public override void ShowComparison(DatabaseComparison<DataComparisonObject> comparison)
		{
			if (Synchronization == null)
			{
				Synchronization = Container != null && Container.IsRegistered<IDataSynchronization>() ? (DataSynchronization)Container.Resolve<IDataSynchronization>() : new DataSynchronization();
				Synchronization.Options = new DataSynchronizationOptionGroup();
			}
			Synchronization.Initialize((DataComparison)comparison, Synchronization.Options, comparison.SourceProvider, comparison.TargetProvider);
			((ComparisonOptionsContainer)Synchronization.Options).SetComparisonOptions(comparison.Options);
			Synchronization.DocumentBaseName = Document != null ? System.IO.Path.GetFileNameWithoutExtension(Document.Moniker) : null;
			base.ShowComparison(comparison);
			ShowRows();
		}

		/// <summary>
		/// Runs the container's data synchronization wizard on the included pairs; once it has
		/// run, the script is opened as the options say. An error is handled by HandleException.
		/// </summary>
		public override WizardResult Synchronize()
		{
			try
			{
				DataSynchronizationWizard wizard = (DataSynchronizationWizard)Container.Resolve<DatabaseSynchronizationWizard<DataComparisonObject>>(Container);
				wizard.Synchronization = Synchronization;
				WizardResult result = wizard.Execute();
				if (result.State == WizardResultState.Successful)
				{
					OpenEditor(Synchronization.Options.GetValue<SynchronizeType>("SynchronizeType"));
				}
				return result;
			}
			catch (Exception ex)
			{
				if (!HandleException(this, ex))
				{
					throw;
				}
				return new WizardResult { State = WizardResultState.Error, Description = ex.Message };
			}
		}

		/// <summary>
		/// Shows the error; true: it is handled.
		/// </summary>
		protected virtual bool HandleException(object sender, Exception ex)
		{
			ServiceManager.HandleException(sender, ex);
			return true;
		}

		/// <summary>
		/// Makes the connection of a side from its saved model (a document connection, opened).
		/// </summary>
		protected virtual IDataConnectionSupport CreateConnection(IDataConnectionModel connectionModel)
		{
			return DataConnectionUtils.CreateDocumentConnection(connectionModel, Document != null ? Document.Name : null, ConnectionCreationOptions.DocumentConnection | ConnectionCreationOptions.AutoConnect).ConnectionSupport;
		}

		/// <summary>
		/// Called when the synchronization's direction changed.
		/// </summary>
		protected virtual void OnDirectionChanged()
		{
		}

		/// <summary>
		/// A script saved to a file is opened in a SQL document on the changed side's connection.
		/// </summary>
		protected override void OpenEditor(SynchronizeType syncType)
		{
			OnAfterOpeningEditor(syncType == SynchronizeType.Script && Synchronization.Options.GetValue<bool>("OpenScriptInEditor") ? OpenScript(Synchronization.ChangedProvider, Synchronization.Options) : null);
		}

		protected override DataTable CreateGridContent()
		{
			DataTable table = new DataTable("DataComparison");
			table.Columns.Add("Object", typeof(object));
			table.Columns.Add(BaseCompareGridView.IncludeField, typeof(bool));
			table.Columns.Add("SourceTable", typeof(string));
			table.Columns.Add("TargetTable", typeof(string));
			foreach (ComparisonState state in StateColumns)
			{
				table.Columns.Add(state.ToString(), typeof(int));
			}
			return table;
		}

		private static readonly ComparisonState[] StateColumns = { ComparisonState.Equal, ComparisonState.Different, ComparisonState.SourceOnly, ComparisonState.TargetOnly };

		protected override void AddColumns(BaseCompareGridView view)
		{
			view.Columns.Add(new GridColumn { FieldName = BaseCompareGridView.IncludeField, Caption = string.Empty, VisibleIndex = 0, Width = 24, ColumnEdit = new RepositoryItemCheckEdit() });
			AddColumn(view, "SourceTable", "Source", 1);
			AddColumn(view, "TargetTable", "Target", 2);
			AddColumn(view, "Equal", "Equal", 3);
			AddColumn(view, "Different", "Different", 4);
			AddColumn(view, "SourceOnly", "Only in Source", 5);
			AddColumn(view, "TargetOnly", "Only in Target", 6);
		}

		protected override DataRow AddRow(DataComparisonObject comparisonObject)
		{
			DataRow row = gridContent.NewRow();
			row["Object"] = comparisonObject;
			row[BaseCompareGridView.IncludeField] = comparisonObject.IncludeInScript;
			row["SourceTable"] = comparisonObject.SourceQuotedName;
			row["TargetTable"] = comparisonObject.TargetQuotedName;
			foreach (ComparisonState state in StateColumns)
			{
				row[state.ToString()] = comparisonObject.Rows.Count(r => r.State == state);
			}
			gridContent.Rows.Add(row);
			return row;
		}

		protected override bool GetIncludeInScript(DataComparisonObject comparisonObject)
		{
			return comparisonObject.IncludeInScript;
		}

		protected override void SetObjectIncludeInScript(DataComparisonObject comparisonObject, bool include)
		{
			comparisonObject.IncludeInScript = include;
		}

		protected override string GetDdlText(DataComparisonObject comparisonObject, bool isSource)
		{
			return string.Empty;
		}

		private void ShowRows()
		{
			DataRow row = mainView.GetFocusedDataRow();
			DataComparisonObject pair = row != null ? row["Object"] as DataComparisonObject : null;
			conflictController.ShowRows(pair, pair != null ? dataSerializer.ReadRows(pair) : null);
		}
	}
}
