using DevExpress.XtraGrid;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// The product's grid control.
	/// </summary>
	public class CustomGridControl : GridControl
	{
		/// <summary>
		/// The first row shown when the grid pages its rows (0: the top).
		/// </summary>
		public int CurrentPageOffset { get; set; }

		/// <summary>
		/// True opens a cell's editor as the cell is focused.
		/// </summary>
		public bool EditImmediatelly { get; set; }

		/// <summary>
		/// The menu a right click on the grid opens (its BeforePopup handlers may keep it closed).
		/// </summary>
		public DevExpress.XtraBars.PopupMenu PopupMenu { get; set; }

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == System.Windows.Forms.MouseButtons.Right && PopupMenu != null)
				PopupMenu.ShowPopup(PointToScreen(e.Location));
		}
	}
}
