// Replaces DevExpress.XtraEditors.SplitContainerControl (DevExpress, which cannot be had here): a
// WinForms SplitContainer with the DevExpress members: Horizontal (panels side by side),
// SplitterPosition (the size of the fixed panel: Panel2's when Panel2 is fixed, else Panel1's),
// panels with MinSize and a CollapsePanel that a double click on the splitter collapses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class SplitContainerControl : SplitContainer
	{
		private readonly SplitGroupPanel panel1;
		private readonly SplitGroupPanel panel2;
		private SplitFixedPanel fixedPanel;

		public SplitContainerControl()
		{
			panel1 = new SplitGroupPanel(this, true);
			panel2 = new SplitGroupPanel(this, false);
		}

		public new SplitGroupPanel Panel1
		{
			get { return panel1; }
		}

		public new SplitGroupPanel Panel2
		{
			get { return panel2; }
		}

		internal SplitterPanel BasePanel1
		{
			get { return base.Panel1; }
		}

		internal SplitterPanel BasePanel2
		{
			get { return base.Panel2; }
		}

		/// <summary>
		/// True (the default) when the panels stand side by side.
		/// </summary>
		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set
			{
				Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
				ApplyMinSizes();
			}
		}

		public new SplitFixedPanel FixedPanel
		{
			get { return fixedPanel; }
			set
			{
				fixedPanel = value;
				base.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
			}
		}

		public SplitCollapsePanel CollapsePanel { get; set; }

		/// <summary>
		/// The size of Panel2 when Panel2 is the fixed panel, else the size of Panel1.
		/// </summary>
		public int SplitterPosition
		{
			get { return fixedPanel == SplitFixedPanel.Panel2 ? Length - SplitterDistance - SplitterWidth : SplitterDistance; }
			set
			{
				int distance = fixedPanel == SplitFixedPanel.Panel2 ? Length - value - SplitterWidth : value;
				int low = Panel1MinSize;
				int high = Length - Panel2MinSize - SplitterWidth;
				if (high >= low)
					SplitterDistance = Math.Max(low, Math.Min(high, distance));
			}
		}

		/// <summary>
		/// The splitter's place in the control.
		/// </summary>
		public Rectangle SplitterBounds
		{
			get { return SplitterRectangle; }
		}

		private int Length
		{
			get { return Horizontal ? Width : Height; }
		}

		/// <summary>
		/// Gives the panels their MinSize once the control is large enough for both.
		/// </summary>
		internal void ApplyMinSizes()
		{
			if (panel1 == null || panel2 == null)
				return;
			int length = Length - SplitterWidth;
			if (panel1.MinSize + panel2.MinSize > length)
			{
				Panel1MinSize = 0;
				Panel2MinSize = 0;
				return;
			}
			if (SplitterDistance < panel1.MinSize)
				SplitterDistance = panel1.MinSize;
			if (length - SplitterDistance < panel2.MinSize)
				SplitterDistance = length - panel2.MinSize;
			Panel1MinSize = panel1.MinSize;
			Panel2MinSize = panel2.MinSize;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ApplyMinSizes();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (!SplitterRectangle.Contains(PointToClient(Control.MousePosition)))
				return;
			if (CollapsePanel == SplitCollapsePanel.Panel1)
				Panel1Collapsed = !Panel1Collapsed;
			else if (CollapsePanel == SplitCollapsePanel.Panel2)
				Panel2Collapsed = !Panel2Collapsed;
		}
	}
}
