// Replaces DevExpress.XtraBars.PopupMenu (DevExpress, which cannot be had here): a context menu of
// bar items, shown as a ContextMenuStrip; BeforePopup can keep it closed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class PopupMenu : PopupMenuBase, ISupportInitialize
	{
		private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
		private readonly LinksInfo linksPersistInfo;
		private readonly ContextMenuStrip menu = new ContextMenuStrip();

		public PopupMenu()
		{
			linksPersistInfo = new LinksInfo(itemLinks);
			menu.Closed += delegate { Opened = false; };
		}

		public PopupMenu(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		public PopupMenu(BarManager manager)
			: this()
		{
			Manager = manager;
		}

		public event CancelEventHandler BeforePopup;

		public string Name { get; set; }

		public BarManager Manager { get; set; }

		public BarItemLinkCollection ItemLinks
		{
			get { return itemLinks; }
		}

		public override LinksInfo LinksPersistInfo
		{
			get { return linksPersistInfo; }
		}

		/// <summary>
		/// True while the menu is shown.
		/// </summary>
		public bool Opened { get; private set; }

		public BarItemLink AddItem(BarItem item)
		{
			return itemLinks.Add(item);
		}

		/// <summary>
		/// Shows the menu at the given screen point.
		/// </summary>
		public void ShowPopup(Point location)
		{
			CancelEventHandler handler = BeforePopup;
			if (handler != null)
			{
				CancelEventArgs e = new CancelEventArgs();
				handler(this, e);
				if (e.Cancel)
					return;
			}
			foreach (ToolStripItem old in new System.Collections.ArrayList(menu.Items))
				old.Dispose();
			menu.Items.Clear();
			foreach (BarItemLink link in itemLinks)
			{
				if (link.BeginGroup && menu.Items.Count > 0)
					menu.Items.Add(new ToolStripSeparator());
				if (link.Item.Manager == null)
					link.Item.Manager = Manager;
				menu.Items.Add(link.Item.CreateToolStripItem(link, true));
			}
			Opened = true;
			menu.Show(location);
		}

		/// <summary>
		/// Shows the menu at the given screen point with the items of the given bar manager.
		/// </summary>
		public void ShowPopup(BarManager manager, Point location)
		{
			if (Manager == null)
				Manager = manager;
			ShowPopup(location);
		}

		public void HidePopup()
		{
			menu.Close();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				menu.Dispose();
			base.Dispose(disposing);
		}
	}
}
