using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The cell editor of a connection category: its items are the categories given to
	/// <see cref="Fill"/>.
	/// </summary>
	public class RepositoryItemCategory : RepositoryItemComboBox
	{
		/// <summary>
		/// Replaces the items with the categories.
		/// </summary>
		public void Fill(IEnumerable<ICategory> categories)
		{
			Items.Clear();
			foreach (ICategory category in categories)
			{
				Items.Add(category);
			}
		}
	}
}
