// Replaces DevExpress.XtraEditors.SplitGroupPanel (DevExpress, which cannot be had here): one side of
// a SplitContainerControl; it hands its members on to the WinForms panel of that side and keeps the
// panel's smallest size (applied by the container once it is large enough).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class SplitGroupPanel
	{
		private readonly SplitContainerControl owner;
		private readonly bool first;
		private int minSize;

		internal SplitGroupPanel(SplitContainerControl owner, bool first)
		{
			this.owner = owner;
			this.first = first;
		}

		private SplitterPanel Panel
		{
			get { return first ? owner.BasePanel1 : owner.BasePanel2; }
		}

		public Control.ControlCollection Controls
		{
			get { return Panel.Controls; }
		}

		/// <summary>
		/// The smallest width (height for a vertical split) the panel is given.
		/// </summary>
		public int MinSize
		{
			get { return minSize; }
			set
			{
				minSize = Math.Max(0, value);
				owner.ApplyMinSizes();
			}
		}

		public Padding Padding
		{
			get { return Panel.Padding; }
			set { Panel.Padding = value; }
		}

		public int Width
		{
			get { return Panel.Width; }
		}

		public int Height
		{
			get { return Panel.Height; }
		}

		public event EventHandler SizeChanged
		{
			add { Panel.SizeChanged += value; }
			remove { Panel.SizeChanged -= value; }
		}
	}
}
