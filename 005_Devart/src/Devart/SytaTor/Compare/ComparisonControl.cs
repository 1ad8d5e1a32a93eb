using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.Compare.Report;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The result of a comparison as a document's view: a grid with a row for each pair (the
	/// pair itself in the Object column, its check box in IncludeInScript) and, below it, the DDL
	/// of the focused pair on each side. Reports are written by the renderers that CreateRenderer
	/// makes for the formats CraeteComaprisonReportOptions offers.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the pairs.</typeparam>
	public abstract class ComparisonControl<TComparisonObject> : ToolWindowControl
		where TComparisonObject : class, IComparisonObject
	{
		protected readonly GridControl gridControl;
		protected readonly BaseCompareGridView mainView;
		protected readonly DataTable gridContent;
		protected bool isChangingProprties;
		private TextBox sourceDdlEdit;
		private TextBox targetDdlEdit;
		private readonly Label emptyLabel;
		private bool loading;

		protected ComparisonControl(IIocContainer container)
		{
			Container = container;
			gridContent = CreateGridContent();
			mainView = (BaseCompareGridView)Activator.CreateInstance(MainViewType);
			gridControl = new GridControl { Name = "gridControl", Dock = DockStyle.Fill };
			gridControl.MainView = mainView;
			AddColumns(mainView);
			gridControl.DataSource = gridContent;
			mainView.CellValueChanged += OnCellValueChanged;
			mainView.FocusedRowChanged += delegate { ShowDdl(); };

			SplitContainer mainSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			mainSplit.Panel1.Controls.Add(gridControl);
			mainSplit.Panel2.Controls.Add(CreateDetailsControl());
			emptyLabel = new Label { Name = "lbEmpty", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Text = "No objects to show.", Visible = false };
			Controls.Add(mainSplit);
			Controls.Add(emptyLabel);
			emptyLabel.BringToFront();

			RegisterCommandHandlers();
		}

		public new IIocContainer Container { get; private set; }

		/// <summary>
		/// The document the control is the view of.
		/// </summary>
		public Devart.Shell.Common.Document.Document Document { get; set; }

		/// <summary>
		/// The comparison shown.
		/// </summary>
		public DatabaseComparison<TComparisonObject> Comparison { get; private set; }

		/// <summary>
		/// True when a side was changed since the comparison was run.
		/// </summary>
		public bool ConnectionChanged { get; protected set; }

		/// <summary>
		/// The rows shown (for the document and its tests).
		/// </summary>
		public DataTable GridContent
		{
			get { return gridContent; }
		}

		/// <summary>
		/// The type of the grid's view (a BaseCompareGridView).
		/// </summary>
		protected virtual Type MainViewType
		{
			get { return typeof(BaseCompareGridView); }
		}

		/// <summary>
		/// Makes the view below the grid (made by the constructor): the DDL of the focused pair on
		/// each side.
		/// </summary>
		protected virtual Control CreateDetailsControl()
		{
			sourceDdlEdit = new TextBox { Name = "edSourceDdl", Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
			targetDdlEdit = new TextBox { Name = "edTargetDdl", Multiline = true, ReadOnly = true, ScrollBars = System.Windows.Forms.ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
			SplitContainer ddlSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Vertical };
			ddlSplit.Panel1.Controls.Add(sourceDdlEdit);
			ddlSplit.Panel2.Controls.Add(targetDdlEdit);
			return ddlSplit;
		}

		/// <summary>
		/// The columns of the rows; the Object column holds the pair.
		/// </summary>
		protected abstract DataTable CreateGridContent();

		/// <summary>
		/// The columns the grid shows.
		/// </summary>
		protected abstract void AddColumns(BaseCompareGridView view);

		/// <summary>
		/// Adds a read-only column of the field.
		/// </summary>
		protected static void AddColumn(BaseCompareGridView view, string fieldName, string caption, int visibleIndex)
		{
			GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, VisibleIndex = visibleIndex };
			column.OptionsColumn.AllowEdit = false;
			view.Columns.Add(column);
		}

		/// <summary>
		/// Adds the row of a pair; null when the pair is not shown.
		/// </summary>
		protected abstract DataRow AddRow(TComparisonObject comparisonObject);

		/// <summary>
		/// Whether the pair is included in the synchronization.
		/// </summary>
		protected abstract bool GetIncludeInScript(TComparisonObject comparisonObject);

		protected abstract void SetObjectIncludeInScript(TComparisonObject comparisonObject, bool include);

		/// <summary>
		/// The DDL of a pair's object on one side.
		/// </summary>
		protected abstract string GetDdlText(TComparisonObject comparisonObject, bool isSource);

		/// <summary>
		/// Shows the pairs of a comparison that has run.
		/// </summary>
		public virtual void ShowComparison(DatabaseComparison<TComparisonObject> comparison)
		{
			Comparison = comparison;
			ConnectionChanged = false;
			loading = true;
			try
			{
				gridContent.Rows.Clear();
				foreach (TComparisonObject comparisonObject in comparison.Result)
				{
					AddRow(comparisonObject);
				}
			}
			finally
			{
				loading = false;
			}
			ShowEmptyControl(gridContent.Rows.Count == 0, false);
			ShowDdl();
		}

		/// <summary>
		/// Includes the pair of the row in the synchronization or not.
		/// </summary>
		/// <param name="isChanging">True when the user changes it in the grid.</param>
		protected virtual void SetIncludeInScript(int rowIndex, bool include, bool isChanging)
		{
			DataRow row = mainView.GetDataRow(rowIndex);
			TComparisonObject comparisonObject = row != null ? row["Object"] as TComparisonObject : null;
			if (comparisonObject == null)
			{
				return;
			}
			SetObjectIncludeInScript(comparisonObject, include);
			bool included = GetIncludeInScript(comparisonObject);
			if (!included.Equals(row["IncludeInScript"]))
			{
				loading = true;
				try
				{
					row["IncludeInScript"] = included;
				}
				finally
				{
					loading = false;
				}
			}
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (!loading && e.Column != null && e.Column.FieldName == BaseCompareGridView.IncludeField)
			{
				SetIncludeInScript(e.RowHandle, true.Equals(e.Value), true);
			}
		}

		/// <summary>
		/// Includes every pair in the synchronization or none (the result's Check All).
		/// </summary>
		public void SetIncludeInScriptAll(bool include)
		{
			for (int rowHandle = 0; rowHandle < mainView.RowCount; rowHandle++)
			{
				SetIncludeInScript(rowHandle, include, false);
			}
		}

		/// <summary>
		/// Shows the DDL of the focused pair on each side (when the view below the grid is the DDL
		/// one).
		/// </summary>
		private void ShowDdl()
		{
			if (sourceDdlEdit == null)
			{
				return;
			}
			DataRow row = mainView.GetFocusedDataRow();
			TComparisonObject comparisonObject = row != null ? row["Object"] as TComparisonObject : null;
			sourceDdlEdit.Text = comparisonObject != null ? GetDdlText(comparisonObject, true) : string.Empty;
			targetDdlEdit.Text = comparisonObject != null ? GetDdlText(comparisonObject, false) : string.Empty;
		}

		/// <summary>
		/// Shows the empty placeholder instead of the grid, or the grid again.
		/// </summary>
		/// <param name="cancelled">True when the comparison was cancelled.</param>
		protected void ShowEmptyControl(bool show, bool cancelled)
		{
			emptyLabel.Text = cancelled ? "The comparison was cancelled." : "No objects to show.";
			emptyLabel.Visible = show;
		}

		/// <summary>
		/// The report settings: every format is offered, HTML is chosen.
		/// </summary>
		protected virtual ComparisonReportOptionGroup CraeteComaprisonReportOptions()
		{
			return new ComparisonReportOptionGroup();
		}

		/// <summary>
		/// Makes the renderer of the chosen format.
		/// </summary>
		protected virtual IReportRenderer CreateRenderer(ComparisonReportOptionGroup reportOption)
		{
			throw new NotSupportedException("The report format " + reportOption.ReportType + " is not supported.");
		}

		/// <summary>
		/// Writes a report of the comparison in a format the control offers.
		/// </summary>
		public void GenerateReport(ReportType reportType, string fileName)
		{
			ComparisonReportOptionGroup reportOption = CraeteComaprisonReportOptions();
			if ((reportOption.EnabledReports & reportType) != reportType)
			{
				throw new NotSupportedException("The report format " + reportType + " is not offered.");
			}
			reportOption.ReportType = reportType;
			reportOption.FileName = fileName;
			CreateRenderer(reportOption).Render(fileName);
		}

		/// <summary>
		/// Opens the synchronization's script (or its result) in an editor.
		/// </summary>
		protected virtual void OpenEditor(SynchronizeType syncType)
		{
		}

		/// <summary>
		/// Opens the synchronization script saved to the options' SynchronizationFileName in a SQL
		/// document on the changed side's connection.
		/// </summary>
		protected static IDocument OpenScript(IMetadataProvider changedProvider, IOptionGroup options)
		{
			DatabaseMetadataProvider target = changedProvider as DatabaseMetadataProvider;
			IOpenDocumentProvider provider = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IOpenDocumentProvider>();
			return provider.OpenDocumentFromFileAsync(options.GetValue<string>("SynchronizationFileName"),
				target != null && target.ConnectionSupport != null ? target.ConnectionSupport.DataConnectionModel : null,
				target != null ? target.SchemaName : null).Result;
		}

		/// <summary>
		/// Called once the script's document is open (null when none was opened).
		/// </summary>
		protected virtual void OnAfterOpeningEditor(IDocument document)
		{
		}

		/// <summary>
		/// Registers the result's command handlers: Synchronize (group DocumentCompare).
		/// </summary>
		protected virtual void RegisterCommandHandlers()
		{
			RegisterCommandHandlers("Synchronize", "DocumentCompare", OnSynchronize, OnSynchronizeStatus);
		}

		/// <summary>
		/// True when the shown comparison can be synchronized.
		/// </summary>
		protected abstract bool CanSynchronize { get; }

		/// <summary>
		/// Runs the provider's synchronization wizard on the included pairs.
		/// </summary>
		public abstract Devart.Shell.Wizards.WizardResult Synchronize();

		private void OnSynchronize(ICommand command, ref CommandStatus status, object instance)
		{
			Synchronize();
			status = CommandStatus.Success;
		}

		private void OnSynchronizeStatus(ICommand command, ref CommandStatus status, object instance)
		{
			command.Enabled = CanSynchronize;
			status = CommandStatus.Handled;
		}
	}
}
