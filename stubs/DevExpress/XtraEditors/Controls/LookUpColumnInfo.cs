// Replaces DevExpress.XtraEditors.Controls.LookUpColumnInfo (DevExpress, which cannot be had here):
// a column of a look-up editor's drop-down list: the member it shows and its caption.
namespace DevExpress.XtraEditors.Controls
{
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo()
		{
		}

		public LookUpColumnInfo(string fieldName)
			: this(fieldName, fieldName)
		{
		}

		public LookUpColumnInfo(string fieldName, string caption)
		{
			FieldName = fieldName;
			Caption = caption;
		}

		public string FieldName { get; set; }

		public string Caption { get; set; }

		public int Width { get; set; }

		public bool Visible { get; set; } = true;
	}
}
