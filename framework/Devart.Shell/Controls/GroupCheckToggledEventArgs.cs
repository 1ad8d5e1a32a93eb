using System;
using DevExpress.XtraGrid.Columns;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The check column whose rows a header click checked or unchecked.
	/// </summary>
	public class GroupCheckToggledEventArgs : EventArgs
	{
		public GroupCheckToggledEventArgs(GridColumn column)
		{
			Column = column;
		}

		public GridColumn Column { get; private set; }
	}
}
