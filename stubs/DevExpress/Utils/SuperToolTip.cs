// Replaces DevExpress.Utils.SuperToolTip (DevExpress, which cannot be had here): a tool tip made of
// items; its text is the items' texts, one a line.
using System;
using System.Drawing;
using System.Linq;

namespace DevExpress.Utils
{
	public class SuperToolTip : ICloneable
	{
		private readonly ToolTipItemCollection items = new ToolTipItemCollection();
		private readonly AppearanceObject appearance = new AppearanceObject();
		private ViewInfo.SuperToolTipViewInfo viewInfo;

		public ToolTipItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Whether the items' texts are HTML (False: plain text).
		/// </summary>
		public DefaultBoolean AllowHtmlText { get; set; }

		/// <summary>
		/// The tool tip's greatest width in pixels (0: no limit).
		/// </summary>
		public int MaxWidth { get; set; }

		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		/// <summary>
		/// The gap between two items in pixels.
		/// </summary>
		public int DistanceBetweenItems { get; set; }

		/// <summary>
		/// The tool tip's rectangle on the screen (AdjustSize sets its size).
		/// </summary>
		public Rectangle Bounds { get; private set; }

		/// <summary>
		/// Measures and places the items.
		/// </summary>
		public ViewInfo.SuperToolTipViewInfo ViewInfo
		{
			get { return viewInfo ?? (viewInfo = new ViewInfo.SuperToolTipViewInfo(this)); }
		}

		/// <summary>
		/// The width used when MaxWidth is 0.
		/// </summary>
		protected virtual int DefaultMaxWidth
		{
			get { return 300; }
		}

		/// <summary>
		/// The width the items wrap at.
		/// </summary>
		public int GetMaxWidth()
		{
			return MaxWidth > 0 ? MaxWidth : DefaultMaxWidth;
		}

		/// <summary>
		/// Lays the items out for the size (empty: the size they need).
		/// </summary>
		public void Calculate(Size size)
		{
			AdjustSize(size);
		}

		protected virtual void AdjustSize(Size size)
		{
			SetBounds(new Rectangle(Bounds.Location, size != Size.Empty ? size : ViewInfo.CalcSize()));
			ViewInfo.CalcViewInfo();
		}

		protected void SetBounds(Rectangle bounds)
		{
			Bounds = bounds;
		}

		/// <summary>
		/// Takes the other tool tip's items and settings.
		/// </summary>
		public void Assign(SuperToolTip source)
		{
			items.Clear();
			items.AddRange(source.items);
			AllowHtmlText = source.AllowHtmlText;
			MaxWidth = source.MaxWidth;
			DistanceBetweenItems = source.DistanceBetweenItems;
			appearance.Font = source.appearance.Font;
		}

		public virtual object Clone()
		{
			SuperToolTip copy = new SuperToolTip();
			copy.Assign(this);
			return copy;
		}

		public override string ToString()
		{
			return string.Join("\n", items.Select(i => i.Text));
		}
	}
}
