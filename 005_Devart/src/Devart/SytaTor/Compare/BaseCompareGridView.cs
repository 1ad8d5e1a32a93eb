using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The grid view of a comparison result: a check box column (IncludeInScript) says which pairs
	/// the synchronization includes; CheckChanged is raised when the user changes one.
	/// </summary>
	public class BaseCompareGridView : GridView
	{
		/// <summary>
		/// The field of the check box column.
		/// </summary>
		public const string IncludeField = "IncludeInScript";

		public BaseCompareGridView()
		{
			CellValueChanged += OnCellValueChanged;
		}

		/// <summary>
		/// Raised when the user checks or unchecks a pair.
		/// </summary>
		public event EventHandler<CheckChangedEventArgs> CheckChanged;

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column != null && e.Column.FieldName == IncludeField)
			{
				CheckChanged?.Invoke(this, new CheckChangedEventArgs(e.RowHandle, e.Column, true.Equals(e.Value)));
			}
		}
	}
}
