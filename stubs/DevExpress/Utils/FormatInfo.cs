// Replaces DevExpress.Utils.FormatInfo (DevExpress, which cannot be had here): the format string a
// column shows its values with; a change is applied by the column's grid at once.
using System;

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		private string formatString = string.Empty;
		private FormatType formatType;

		internal event EventHandler Changed;

		public string FormatString
		{
			get { return formatString; }
			set
			{
				formatString = value ?? string.Empty;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public FormatType FormatType
		{
			get { return formatType; }
			set
			{
				formatType = value;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
