using DevExpress.XtraGrid.Views.Grid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The product's grid view.
	/// </summary>
	public class CustomGridView : GridView
	{
		public CustomGridView()
		{
		}

		public CustomGridView(DevExpress.XtraGrid.GridControl grid)
			: base(grid)
		{
		}

		/// <summary>
		/// Whether the column widths are fitted to their contents after the layout of the grid
		/// changes.
		/// </summary>
		protected virtual bool CanBestFitAfterLayoutChanged()
		{
			return false;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			if (CanBestFitAfterLayoutChanged() && !OptionsView.ColumnAutoWidth)
			{
				BestFitColumns();
			}
		}
	
		public GridViewHelper Helper { get; } = new GridViewHelper();

		public GridViewLayoutOptions OptionsLayout { get; } = new GridViewLayoutOptions();
}
}
