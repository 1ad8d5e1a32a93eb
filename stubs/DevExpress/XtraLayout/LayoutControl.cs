// Replaces DevExpress.XtraLayout.LayoutControl (DevExpress, which cannot be had here): a panel that
// shows the controls of its Root group's items where the items are placed.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	public class LayoutControl : Panel, ISupportInitialize
	{
		private LayoutControlGroup root;

		public LayoutControlGroup Root
		{
			get { return root; }
			set
			{
				if (root != null)
					root.Owner = null;
				root = value;
				if (root != null)
				{
					root.Owner = this;
					root.Attach();
				}
			}
		}

		public bool AllowCustomization { get; set; }

		/// <summary>
		/// Whether a printer is installed.
		/// </summary>
		public bool IsPrintingAvailable
		{
			get { return PrinterSettings.InstalledPrinters.Count > 0; }
		}

		/// <summary>
		/// Shows a print preview of the control's picture.
		/// </summary>
		public void ShowPrintPreview()
		{
			using (Bitmap picture = new Bitmap(System.Math.Max(1, Width), System.Math.Max(1, Height)))
			using (PrintDocument document = new PrintDocument())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
			{
				DrawToBitmap(picture, new Rectangle(Point.Empty, picture.Size));
				document.PrintPage += (sender, e) =>
				{
					Rectangle bounds = e.MarginBounds;
					float scale = System.Math.Min(1f, System.Math.Min((float)bounds.Width / picture.Width, (float)bounds.Height / picture.Height));
					e.Graphics.DrawImage(picture, bounds.Left, bounds.Top, picture.Width * scale, picture.Height * scale);
				};
				dialog.ShowDialog();
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
