// Replaces DevExpress.XtraGrid.Views.Base.BaseView (DevExpress, which cannot be had here):
// a view of a grid control's data.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract class BaseView : Component, ISupportInitialize
	{
		private int initCount;

		public string Name { get; set; }

		/// <summary>
		/// The grid the view shows its data in (set when the view becomes the grid's MainView).
		/// </summary>
		public GridControl GridControl { get; set; }

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			if (initCount == 0)
				Refresh();
		}

		/// <summary>
		/// Shows the view's settings and data in its grid again.
		/// </summary>
		public void Refresh()
		{
			if (GridControl != null && initCount == 0)
				OnRefresh();
		}

		protected bool IsInitializing
		{
			get { return initCount > 0; }
		}

		internal void Attach(GridControl grid)
		{
			GridControl = grid;
			if (grid != null)
				Refresh();
		}

		internal virtual void OnDataSourceChanged()
		{
		}

		protected abstract void OnRefresh();
	
		private DevExpress.Data.DataController dataController;

		public DevExpress.Data.DataController DataController
		{
			get { return dataController ?? (dataController = new DevExpress.Data.DataController(this)); }
		}

		/// <summary>
		/// What is under the point (in the grid's coordinates); a grid view gives a GridHitInfo.
		/// </summary>
		public object CalcHitInfo(System.Drawing.Point point)
		{
			return CalcHitInfoCore(point);
		}

		protected virtual object CalcHitInfoCore(System.Drawing.Point point)
		{
			return null;
		}
}
}
