// Replaces DevExpress.XtraGrid.ViewRepositoryCollection (DevExpress, which cannot be had here):
// the views a grid control holds.
using System.Collections.ObjectModel;

using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
	public class ViewRepositoryCollection : Collection<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			foreach (BaseView view in views)
			{
				if (!Contains(view))
					Add(view);
			}
		}
	}
}
