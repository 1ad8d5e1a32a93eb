// Replaces DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress, which cannot be had here).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		private ScrollBars scrollBars = ScrollBars.Both;

		public ScrollBars ScrollBars
		{
			get { return scrollBars; }
			set { scrollBars = value; OnChanged(); }
		}
	}
}
