// Replaces DevExpress.XtraBars.BarItem (DevExpress, which cannot be had here): a command shown on
// tool bars and in popup menus as tool strip items, which follow its caption, image, enabled state
// and visibility; clicking one raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItem : Component
	{
		private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
		private string caption = string.Empty;
		private string hint;
		private bool enabled = true;
		private int imageIndex = -1;
		private BarItemVisibility visibility = BarItemVisibility.Always;
		private BarItemPaintStyle paintStyle = BarItemPaintStyle.Standard;

		public event ItemClickEventHandler ItemClick;

		/// <summary>
		/// Raised as the item is pressed, before ItemClick.
		/// </summary>
		public event ItemClickEventHandler ItemPress;

		/// <summary>
		/// The tool tip of the item; its text replaces the hint.
		/// </summary>
		public DevExpress.Utils.SuperToolTip SuperTip
		{
			get { return superTip; }
			set { superTip = value; Update(); }
		}

		private DevExpress.Utils.SuperToolTip superTip;

		public string Name { get; set; }

		public int Id { get; set; }

		public object Tag { get; set; }

		public string Description { get; set; }

		public string ShortcutKeyDisplayString { get; set; }

		public BarManager Manager { get; set; }

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Update(); }
		}

		public string Hint
		{
			get { return hint; }
			set { hint = value; Update(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Update(); }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; Update(); }
		}

		public BarItemVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; Update(); }
		}

		public BarItemPaintStyle PaintStyle
		{
			get { return paintStyle; }
			set { paintStyle = value; Update(); }
		}

		/// <summary>
		/// Runs the item as a click on it does.
		/// </summary>
		public void PerformClick()
		{
			if (enabled)
				OnClick(null);
		}

		protected virtual void OnClick(BarItemLink link)
		{
			ItemPress?.Invoke(this, new ItemClickEventArgs(this, link));
			ItemClickEventHandler handler = ItemClick;
			if (handler != null)
				handler(this, new ItemClickEventArgs(this, link));
		}

		internal ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Tag = inMenu;
			item.Click += delegate { PerformClick(link); };
			shown.Add(item);
			item.Disposed += delegate { shown.Remove(item); };
			Apply(item);
			return item;
		}

		private void PerformClick(BarItemLink link)
		{
			if (enabled)
				OnClick(link);
		}

		private void Update()
		{
			foreach (ToolStripItem item in shown.ToArray())
				Apply(item);
		}

		private void Apply(ToolStripItem item)
		{
			bool inMenu = item.Tag is bool && (bool)item.Tag;
			item.Text = caption;
			item.ToolTipText = superTip != null ? superTip.ToString() : hint;
			item.Enabled = enabled;
			item.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
			Image image = GetImage();
			item.Image = image;
			if (!inMenu)
			{
				item.DisplayStyle = paintStyle == BarItemPaintStyle.CaptionGlyph || image == null
					? (image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText)
					: ToolStripItemDisplayStyle.Image;
			}
		}

		private Image GetImage()
		{
			// Only a WinForms ImageList gives images in this stub, so an ImageCollection set as
			// the manager's Images gives none. DevExpress reads both.
			ImageList images = Manager != null ? Manager.Images as ImageList : null;
			if (images == null || imageIndex < 0 || imageIndex >= images.Images.Count)
				return null;
			return images.Images[imageIndex];
		}
	}
}
