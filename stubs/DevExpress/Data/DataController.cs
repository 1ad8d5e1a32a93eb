// Replaces DevExpress.Data.DataController (DevExpress, which cannot be had here): the rows of the data
// source behind a view, filtered or not.
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Data
{
	public class DataController
	{
		private readonly BaseView view;

		internal DataController(BaseView view)
		{
			this.view = view;
		}

		/// <summary>
		/// The number of rows in the data source, whatever the view filters out.
		/// </summary>
		public int ListSourceRowCount
		{
			get
			{
				object source = view.GridControl == null ? null : view.GridControl.DataSource;
				IListSource listSource = source as IListSource;
				IList list = listSource != null ? listSource.GetList() : source as IList;
				return list == null ? 0 : list.Count;
			}
		}

		/// <summary>
		/// Whether row values are cached; the stand-in reads them from the data source each time.
		/// </summary>
		public CacheRowValuesMode ValuesCacheMode { get; set; }
	}
}
