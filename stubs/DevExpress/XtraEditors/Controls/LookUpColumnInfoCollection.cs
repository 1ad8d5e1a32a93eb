// Replaces DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection (DevExpress, which cannot be
// had here): the columns of a look-up editor's drop-down list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
	{
		public void AddRange(LookUpColumnInfo[] columns)
		{
			foreach (LookUpColumnInfo column in columns)
				Add(column);
		}

		public LookUpColumnInfo this[string fieldName]
		{
			get
			{
				foreach (LookUpColumnInfo column in this)
				{
					if (column.FieldName == fieldName)
						return column;
				}
				return null;
			}
		}
	}
}
