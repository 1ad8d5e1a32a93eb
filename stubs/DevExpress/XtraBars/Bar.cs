// Replaces DevExpress.XtraBars.Bar (DevExpress, which cannot be had here): a tool bar of its
// manager, shown as a ToolStrip in the manager's dock control of its DockStyle.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class Bar : Component
	{
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
		private readonly LinksInfo linksPersistInfo;
		private readonly BarOptions optionsBar = new BarOptions();
		private readonly ToolStrip toolStrip = new ToolStrip();
		private BarDockStyle dockStyle = BarDockStyle.Top;

		public Bar()
		{
			linksPersistInfo = new LinksInfo(itemLinks);
			itemLinks.Changed += delegate { Rebuild(); };
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip.Dock = System.Windows.Forms.DockStyle.Top;
		}

		public Bar(BarManager manager, string name)
			: this()
		{
			BarName = name;
			Text = name;
			if (manager != null)
				manager.Bars.Add(this);
		}

		public string BarName { get; set; }

		public string Text
		{
			get { return toolStrip.Text; }
			set { toolStrip.Text = value; }
		}

		public BarCanDockStyle CanDockStyle { get; set; }

		/// <summary>
		/// DockCol and DockRow are only stored here. Unlike DockStyle, setting them does not ask
		/// the manager to place the bar again, while in DevExpress they move the bar within its
		/// dock control.
		/// </summary>
		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public BarDockStyle DockStyle
		{
			get { return dockStyle; }
			set
			{
				dockStyle = value;
				if (Manager != null)
					Manager.PlaceBar(this);
			}
		}

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}

		public LinksInfo LinksPersistInfo
		{
			get { return linksPersistInfo; }
		}

		public BarOptions OptionsBar
		{
			get { return optionsBar; }
		}

		/// <summary>
		/// The dock control the bar stands in when its DockStyle is Standalone.
		/// </summary>
		public BarDockControl StandaloneBarDockControl { get; set; }

		public BarManager Manager { get; internal set; }

		internal ToolStrip ToolStrip
		{
			get { return toolStrip; }
		}

		private void Rebuild()
		{
			foreach (ToolStripItem old in new System.Collections.ArrayList(toolStrip.Items))
				old.Dispose();
			toolStrip.Items.Clear();
			foreach (BarItemLink link in itemLinks)
			{
				if (link.BeginGroup && toolStrip.Items.Count > 0)
					toolStrip.Items.Add(new ToolStripSeparator());
				if (link.Item.Manager == null)
					link.Item.Manager = Manager;
				toolStrip.Items.Add(link.Item.CreateToolStripItem(link, false));
			}
		}

		internal void OnManagerChanged()
		{
			Rebuild();
		}
	}
}
