using System.Windows.Forms;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;

namespace Devart.SytaTor.Diagramming
{
    /// <summary>
    /// The controls of a diagram's "Print" option page.
    /// </summary>
    internal class PrintOptionsControl : UserControl
    {
        private readonly DCheckEdit chkPrintGrid;

        public PrintOptionsControl()
        {
            Dock = DockStyle.Fill;
            chkPrintGrid = new DCheckEdit { Name = "chkPrintGrid", Text = "Print the grid" };
            DTableLayoutPanel panel = new DTableLayoutPanel { Name = "printPane", Padding = Paddings.DefaultPadding };
            panel.InitColumnStyles(1, (0, new ColumnStyle(SizeType.Percent, 100f)));
            panel.InitRowStyles(2, (1, new RowStyle(SizeType.Percent, 100f)));
            panel.Controls.Add(chkPrintGrid, 0, 0);
            Controls.Add(panel);
        }

        /// <summary>
        /// Whether the grid is printed; always false once DisablePrintGrid was called.
        /// </summary>
        public bool PrintGrid
        {
            get { return chkPrintGrid.Enabled && chkPrintGrid.Checked; }
            set { chkPrintGrid.Checked = value && chkPrintGrid.Enabled; }
        }

        /// <summary>
        /// For a diagram that has no printable grid: the option is cleared and can't be set.
        /// </summary>
        public void DisablePrintGrid()
        {
            chkPrintGrid.Checked = false;
            chkPrintGrid.Enabled = false;
        }
    }
}
