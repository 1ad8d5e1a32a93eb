/*
 * Draws one footer row of text cells from left to right. Callers add cells through AddCell or
 * CreateItem, and each cell keeps a text factory that is called again on every Draw, so the text
 * can change between paints. Draw walks the cells in order and passes one running offset through
 * each FooterItem.Draw, then pads it by Spacing or up to the width of one cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DatabaseServices
{
    internal class FooterInfoBar
    {
        /// <summary>
        /// Extra pixels after each cell. Any positive value replaces the snap to the cell width in
        /// Draw.
        /// </summary>
        private int spacing;
        private List<FooterItem> items = new List<FooterItem>();

        public int Spacing
        {
            get { return spacing; }
            set { spacing = value; }
        }

        private int columnCount;

        /// <summary>
        /// The least number of equal cells the footer row is divided into.
        /// </summary>
        public void SetColumnCount(int count)
        {
            columnCount = count;
        }

        /// <summary>
        /// Adds a cell whose text the factory gives on each draw.
        /// </summary>
        public IStringFactory AddCell(Func<string> textFactory)
        {
            return CreateItem(textFactory);
        }

        private void AddItem(FooterItem item)
        {
            items.Add(item);
        }

        /// <summary>
        /// A cell made here has no factory, so it draws nothing and adds no width.
        /// </summary>
        public IStringFactory CreateItem()
        {
            var item = new FooterItem();
            AddItem(item);
            return item;
        }

        public IStringFactory CreateItem(Func<string> textFactory)
        {
            var item = new FooterItem();
            AddItem(item);
            item.SetFactory(textFactory);
            return item;
        }

        public void Draw(GraphicsCache cache, Rectangle bounds, Font font, Brush brush)
        {
            if (items.Count == 0)
                return;

            int offset = 0;
            // Items.Count is at least 1 here, so the divisor is never zero. For example, a width
            // of 300 with 2 cells and a column count of 3 gives 100.
            int cellWidth = bounds.Width / Math.Max(items.Count, columnCount);

            for (int i = 0; i < items.Count; i++)
            {
                items[i].Draw(cache, bounds, font, brush, ref offset);

                // With Spacing at 0, the offset is raised to cellWidth only while it has not
                // passed it. With cellWidth 100 and cells 40 and 60 wide, the second cell starts
                // at 100 and the offset ends at 160.
                if (Spacing > 0)
                    offset += Spacing;
                else if (offset <= cellWidth)
                    offset = cellWidth;
            }
        }

        private class FooterItem : IStringFactory
        {
            private Func<string> factory;

            public Func<string> GetFactory()
            {
                return factory;
            }

            public void SetFactory(Func<string> value)
            {
                factory = value;
            }

            internal void Draw(GraphicsCache cache, Rectangle bounds, Font font, Brush brush, ref int offset)
            {
                // A missing factory, or a null or empty text, skips drawing and leaves the offset
                // as it was.
                string text = GetFactory()?.Invoke();
                var format = new StringFormat();

                if (!string.IsNullOrEmpty(text))
                {
                    // Measures with the full row width as the wrap limit and rounds the width up,
                    // so the rectangle is never narrower than the measured text.
                    SizeF size = cache.CalcTextSize(text, font, format, bounds.Width);
                    var textBounds = new Rectangle(bounds.X + offset, bounds.Y, (int)Math.Ceiling(size.Width), bounds.Height);
                    cache.DrawString(text, font, brush, textBounds, format);
                    // The offset is advanced by this item's width, keeping the running total.
                    offset += textBounds.Width;
                }
            }
        }
    }
}
