// Replaces DevExpress.XtraLayout.BaseLayoutItem (DevExpress, which cannot be had here): an item of a
// layout group at a place and size inside its LayoutControl; the item's control (if any) is put there.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	public abstract class BaseLayoutItem : ISupportInitialize
	{
		private Point location;
		private Size size;

		public Point Location
		{
			get { return location; }
			set
			{
				location = value;
				UpdateBounds();
			}
		}

		public Size Size
		{
			get { return size; }
			set
			{
				size = value;
				UpdateBounds();
			}
		}

		public int Height
		{
			get { return size.Height; }
		}

		public int Width
		{
			get { return size.Width; }
		}

		public bool TextVisible { get; set; }

		public bool ShowInCustomizationForm { get; set; }

		/// <summary>
		/// The group holding the item, or null.
		/// </summary>
		public LayoutControlGroup Parent { get; internal set; }

		/// <summary>
		/// The window that shows the item in its LayoutControl, or null.
		/// </summary>
		internal abstract Control HostControl { get; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			UpdateBounds();
		}

		internal void UpdateBounds()
		{
			Control host = HostControl;
			if (host != null)
				host.Bounds = new Rectangle(location, size);
		}
	}
}
