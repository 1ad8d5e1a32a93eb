using System.Windows.Forms;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A principal page that lays its controls out in a table (tableLayoutPanel).
	/// </summary>
	public class DbUserEditorPageWithLayout : DbUserEditorPage
	{
		protected TableLayoutPanel tableLayoutPanel;

		public DbUserEditorPageWithLayout()
		{
			tableLayoutPanel = new TableLayoutPanel { Name = "tableLayoutPanel", Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
			Controls.Add(tableLayoutPanel);
		}
	}
}
