// Replaces DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress, which cannot be had here):
// the look of a grid view; the view applies each change to its grid.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsView
	{
		private bool showColumnHeaders = true;
		private bool showIndicator = true;
		private bool columnAutoWidth = true;
		private bool rowAutoHeight;
		private bool enableAppearanceEvenRow;

		internal event EventHandler Changed;

		public bool ShowGroupPanel { get; set; }

		/// <summary>
		/// Where the row for a new record shows (None: the grid has none).
		/// </summary>
		public NewItemRowPosition NewItemRowPosition { get; set; }

		public bool ShowDetailButtons { get; set; } = true;

		/// <summary>
		/// Even rows take a slightly different back colour.
		/// </summary>
		public bool EnableAppearanceEvenRow
		{
			get { return enableAppearanceEvenRow; }
			set { enableAppearanceEvenRow = value; OnChanged(); }
		}

		/// <summary>
		/// DevExpress draws buttons on group rows; the stand-in shows no group rows.
		/// </summary>
		public bool ShowGroupExpandCollapseButtons { get; set; }

		public bool ShowColumnHeaders
		{
			get { return showColumnHeaders; }
			set { showColumnHeaders = value; OnChanged(); }
		}

		/// <summary>
		/// A strip below the rows that the view's CustomDrawFooter handlers paint.
		/// </summary>
		public bool ShowFooter
		{
			get { return showFooter; }
			set { showFooter = value; OnChanged(); }
		}

		private bool showFooter;

		public bool ShowIndicator
		{
			get { return showIndicator; }
			set { showIndicator = value; OnChanged(); }
		}

		public bool ColumnAutoWidth
		{
			get { return columnAutoWidth; }
			set { columnAutoWidth = value; OnChanged(); }
		}

		public bool RowAutoHeight
		{
			get { return rowAutoHeight; }
			set { rowAutoHeight = value; OnChanged(); }
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	
		public DevExpress.XtraEditors.WaitAnimationOptions WaitAnimationOptions { get; set; }

		public DevExpress.Utils.DefaultBoolean ShowVerticalLines { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

		public DevExpress.Utils.DefaultBoolean ShowHorizontalLines { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

		public DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		/// <summary>
		/// How many rows BestFitColumns measures; 0 or less measures all.
		/// </summary>
		public int BestFitMaxRowCount { get; set; }
}
}
