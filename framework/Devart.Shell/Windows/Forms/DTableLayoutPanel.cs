using System.Windows.Forms;

namespace Devart.Windows.Forms
{
	/// <summary>
	/// A table layout panel whose columns and rows are set up in one call: every one sized to its
	/// content except those given with a style of their own. It fills its parent.
	/// </summary>
	public class DTableLayoutPanel : TableLayoutPanel
	{
		public DTableLayoutPanel()
		{
			Dock = DockStyle.Fill;
		}

		public void InitColumnStyles(int count, params (int Index, ColumnStyle Style)[] styles)
		{
			ColumnCount = count;
			ColumnStyles.Clear();
			for (int i = 0; i < count; i++)
			{
				ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			}
			foreach ((int Index, ColumnStyle Style) style in styles)
			{
				ColumnStyles[style.Index] = style.Style;
			}
		}

		public void InitRowStyles(int count, params (int Index, RowStyle Style)[] styles)
		{
			RowCount = count;
			RowStyles.Clear();
			for (int i = 0; i < count; i++)
			{
				RowStyles.Add(new RowStyle(SizeType.AutoSize));
			}
			foreach ((int Index, RowStyle Style) style in styles)
			{
				RowStyles[style.Index] = style.Style;
			}
		}
	}
}
