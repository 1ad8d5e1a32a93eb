// Replaces DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress, which cannot be had here).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();
		private int dropDownRows = 7;

		public RepositoryItemComboBox()
		{
			items.Changed += delegate { OnChanged(); };
		}

		/// <summary>
		/// Raised before the list of a grid cell edited with this item opens; Cancel keeps it
		/// closed.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler QueryPopUp;

		internal bool RaiseQueryPopUp(object editor)
		{
			System.ComponentModel.CancelEventHandler handler = QueryPopUp;
			if (handler == null)
				return true;
			System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
			handler(editor, e);
			return !e.Cancel;
		}

		/// <summary>
		/// The number of rows the drop-down shows before it scrolls.
		/// </summary>
		public int DropDownRows
		{
			get { return dropDownRows; }
			set { dropDownRows = value; OnChanged(); }
		}

		public ComboBoxItemCollection Items
		{
			get { return items; }
		}
	}
}
