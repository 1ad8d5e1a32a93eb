// Replaces DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress, which cannot be had here):
// the list a look-up editor picks from (DataSource), the member it shows and the member that is its value.
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
	{
		private object dataSource;
		private string displayMember = string.Empty;
		private string valueMember = string.Empty;
		private int dropDownRows = 7;

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; OnChanged(); }
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value ?? string.Empty; OnChanged(); }
		}

		public string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value ?? string.Empty; OnChanged(); }
		}

		public int DropDownRows
		{
			get { return dropDownRows; }
			set { dropDownRows = value; OnChanged(); }
		}

		private readonly DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection columns = new DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection();

		/// <summary>
		/// The columns of the drop-down list; the stand-in's list shows DisplayMember only.
		/// </summary>
		public DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection Columns
		{
			get { return columns; }
		}

		public System.Drawing.Size PopupFormMinSize { get; set; }

		/// <summary>
		/// Whether the user may resize the drop-down list.
		/// </summary>
		public bool PopupSizeable { get; set; }

		public bool ShowHeader { get; set; }

		public bool ShowFooter { get; set; }
	}
}
