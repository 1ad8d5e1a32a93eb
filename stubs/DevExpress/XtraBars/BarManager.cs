// Replaces DevExpress.XtraBars.BarManager (DevExpress, which cannot be had here): the bars and bar
// items of a form; bars show in the manager's dock controls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarManager : Component, ISupportInitialize
	{
		private readonly BarDockControls dockControls;
		private readonly Bars bars;
		private readonly BarManagerItems items;

		public BarManager()
		{
			dockControls = new BarDockControls(this);
			bars = new Bars(this);
			items = new BarManagerItems(this);
		}

		public BarManager(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		public Control Form { get; set; }

		/// <summary>
		/// The images bar items take by ImageIndex (an ImageList).
		/// </summary>
		public object Images { get; set; }

		public int MaxItemId { get; set; }

		public bool AllowCustomization { get; set; }

		public bool AllowQuickCustomization { get; set; }

		public bool AllowShowToolbarsPopup { get; set; }

		public BarAndDockingController Controller { get; set; }

		public Bars Bars
		{
			get { return bars; }
		}

		public BarManagerItems Items
		{
			get { return items; }
		}

		public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

		public BarDockControls DockControls
		{
			get { return dockControls; }
		}

		/// <summary>
		/// Designer code brackets its changes with BeginInit / EndInit; the bars show each change
		/// at once, so nothing waits.
		/// </summary>
		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// Dock controls the designer code added take their side only now (their Dock is set
			// after Add), so the bars are placed in them again.
			if (dockControls.ForgetOwnControls())
			{
				foreach (Bar bar in bars)
					PlaceBar(bar);
			}
		}

		internal void PlaceBar(Bar bar)
		{
			ToolStrip strip = bar.ToolStrip;
			if (strip.Parent != null)
				strip.Parent.Controls.Remove(strip);
			Control host = bar.DockStyle == BarDockStyle.Standalone ? bar.StandaloneBarDockControl : dockControls[bar.DockStyle];
			if (host != null)
				host.Controls.Add(strip);
		}
	}
}
