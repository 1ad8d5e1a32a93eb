// Replaces DevExpress.XtraEditors.Repository.RepositoryItemCollection (DevExpress, which cannot be had
// here): the cell editors a control owns.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCollection : Collection<RepositoryItem>
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
				Add(item);
		}
	}
}
