using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.Windows.Forms.XtraBars;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The mapping page of a comparison wizard: a tool bar (Refresh, Include All, Exclude All,
	/// Unmap) over a grid with a row for each table pair (the pair in the Object column, whether
	/// it is compared in IncludeInScript). The tool bar's items and links are made by
	/// InitializeComponent, which derived pages extend.
	/// </summary>
	public abstract class DatabaseComparisonMappingPage : WizardPage
	{
		private BarManager barManager;
		private DBar toolBar;
		private GridControl gridControl;
		private GridView gridView;
		private DataTable pairsTable;

		protected DatabaseComparisonMappingPage(IWizard wizard)
			: base(wizard)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Raised when Refresh is clicked: the tables are paired afresh.
		/// </summary>
		public event EventHandler RefreshClicked;

		/// <summary>
		/// Raised when the focused pair changes.
		/// </summary>
		public event EventHandler SelectionChanged;

		public BarManager BarManager
		{
			get { return barManager; }
		}

		public Bar ToolBar
		{
			get { return toolBar; }
		}

		public GridView GridView
		{
			get { return gridView; }
		}

		/// <summary>
		/// The rows of the pairs (for the page and its tests).
		/// </summary>
		public DataTable PairsTable
		{
			get { return pairsTable; }
		}

		/// <summary>
		/// The pair of the focused row; null when there is none.
		/// </summary>
		public DataComparisonObject SelectedComparisonObject
		{
			get
			{
				DataRow row = gridView.GetFocusedDataRow();
				return row != null ? row["Object"] as DataComparisonObject : null;
			}
		}

		/// <summary>
		/// True when the target is compared with the source (the pairs read source to target).
		/// </summary>
		public bool SourceToTarget
		{
			get { return true; }
		}

		/// <summary>
		/// Enables or disables the tool bar item of the name; the page has no other.
		/// </summary>
		public virtual void EnableToolBarButton(string key, bool enable)
		{
			foreach (BarItem item in barManager.Items)
			{
				if (item.Name == key)
				{
					item.Enabled = enable;
				}
			}
		}

		/// <summary>
		/// Shows the pairs; a pair whose source table was excluded before (by name) stays
		/// excluded when keepChoices is set.
		/// </summary>
		public void ShowPairs(System.Collections.Generic.IEnumerable<DataComparisonObject> pairs, bool keepChoices)
		{
			System.Collections.Generic.HashSet<string> excluded = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
			if (keepChoices)
			{
				foreach (DataRow row in pairsTable.Rows)
				{
					if (false.Equals(row[BaseCompareGridView.IncludeField]))
					{
						excluded.Add((string)row["SourceTable"]);
					}
				}
			}
			pairsTable.Rows.Clear();
			foreach (DataComparisonObject pair in pairs)
			{
				string source = pair.SourceQuotedName;
				pairsTable.Rows.Add(pair, !excluded.Contains(source), source, pair.TargetQuotedName, string.Join(", ", pair.KeyColumns));
			}
		}

		/// <summary>
		/// The pairs whose rows are compared.
		/// </summary>
		public System.Collections.Generic.IList<DataComparisonObject> GetIncludedPairs()
		{
			gridView.PostEditor();
			System.Collections.Generic.List<DataComparisonObject> pairs = new System.Collections.Generic.List<DataComparisonObject>();
			foreach (DataRow row in pairsTable.Rows)
			{
				if (true.Equals(row[BaseCompareGridView.IncludeField]))
				{
					pairs.Add((DataComparisonObject)row["Object"]);
				}
			}
			return pairs;
		}

		protected virtual void InitializeComponent()
		{
			barManager = new BarManager();
			toolBar = new DBar();
			DBarButtonItem biRefresh = new DBarButtonItem { Name = "biRefresh", Caption = "R&efresh", PaintStyle = BarItemPaintStyle.CaptionGlyph };
			DBarButtonItem biIncludeAll = new DBarButtonItem { Name = "biIncludeAll", Caption = "&Include All", PaintStyle = BarItemPaintStyle.CaptionGlyph };
			DBarButtonItem biExcludeAll = new DBarButtonItem { Name = "biExcludeAll", Caption = "E&xclude All", PaintStyle = BarItemPaintStyle.CaptionGlyph };
			DBarButtonItem biUnmap = new DBarButtonItem { Name = "biUnmap", Caption = "&Unmap", PaintStyle = BarItemPaintStyle.CaptionGlyph };
			biRefresh.ItemClick += delegate { RefreshClicked?.Invoke(this, EventArgs.Empty); };
			biIncludeAll.ItemClick += delegate { SetIncluded(true); };
			biExcludeAll.ItemClick += delegate { SetIncluded(false); };
			biUnmap.ItemClick += delegate { Unmap(); };

			toolBar.BarName = "toolBar";
			toolBar.DockStyle = BarDockStyle.Top;
			barManager.Form = this;
			barManager.Bars.Add(toolBar);
			barManager.Items.AddRange(new BarItem[] { biRefresh, biIncludeAll, biExcludeAll, biUnmap });
			toolBar.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(biRefresh), new LinkPersistInfo(biIncludeAll), new LinkPersistInfo(biExcludeAll), new LinkPersistInfo(biUnmap) });

			pairsTable = new DataTable("Pairs");
			pairsTable.Columns.Add("Object", typeof(object));
			pairsTable.Columns.Add(BaseCompareGridView.IncludeField, typeof(bool));
			pairsTable.Columns.Add("SourceTable", typeof(string));
			pairsTable.Columns.Add("TargetTable", typeof(string));
			pairsTable.Columns.Add("KeyColumns", typeof(string));
			gridView = new GridView();
			gridControl = new GridControl { Name = "gridPairs", Dock = DockStyle.Fill, MainView = gridView };
			gridView.Columns.Add(new GridColumn { FieldName = BaseCompareGridView.IncludeField, Caption = string.Empty, VisibleIndex = 0, Width = 24, ColumnEdit = new RepositoryItemCheckEdit() });
			AddColumn("SourceTable", "Source", 1);
			AddColumn("TargetTable", "Target", 2);
			AddColumn("KeyColumns", "Comparison Key", 3);
			gridControl.DataSource = pairsTable;
			gridView.FocusedRowChanged += delegate { SelectionChanged?.Invoke(this, EventArgs.Empty); };

			Name = "DataComparisonMappingPage";
			Controls.Add(gridControl);
			Controls.Add(barManager.DockControls[BarDockStyle.Top]);
		}

		private void AddColumn(string fieldName, string caption, int visibleIndex)
		{
			GridColumn column = new GridColumn { FieldName = fieldName, Caption = caption, VisibleIndex = visibleIndex };
			column.OptionsColumn.AllowEdit = false;
			gridView.Columns.Add(column);
		}

		private void SetIncluded(bool include)
		{
			foreach (DataRow row in pairsTable.Rows)
			{
				row[BaseCompareGridView.IncludeField] = include;
			}
		}

		private void Unmap()
		{
			DataRow row = gridView.GetFocusedDataRow();
			if (row != null)
			{
				pairsTable.Rows.Remove(row);
			}
		}
	}
}
