/*
 * Measures and draws a two-column tooltip item: a bold label in the first column and a value in
 * the second. MeasurableToolTipItemViewInfo computes the sizes once and records the label's size
 * and how the value splits into lines. MyToolTipItemPainter reads those results and draws the
 * value beside the label when it is a single entry, or line by line under the label otherwise. It
 * then draws a separator under every item except the container's last. The painter expects its
 * view info to be MeasurableToolTipItemViewInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.Utils.ViewInfo;

namespace IjIu
{
	internal class MeasurableToolTipItemViewInfo : ToolTipItemViewInfo
	{
		/// <summary>
		/// Set on the first measurement and never cleared, so a non-null value also means _textSize
		/// holds the cached result.
		/// </summary>
		private FontCache _fontCache;
		private Size _textSize;

		/// <summary>
		/// Pixel gap added between the columns when the value fits on the label's line.
		/// </summary>
		private const int SecondColumnTextWidth = 30;

		public MeasurableToolTipItemViewInfo(ToolTipItem item, string firstColumnText,
			string secondColumnText) : base(item)
		{
			this.FirstColumnText = firstColumnText;
			this.SecondColumnText = secondColumnText;
		}

		public Font FirstColumnTextFont { get; private set; }

		public string FirstColumnText { get; private set; }

		public string SecondColumnText { get; private set; }

		public Size FirstColumnTextSize { get; private set; }

		public IList SecondColumnTextWords { get; private set; }

		protected override Size CalcTextSize()
		{
			// Later calls return the first result, even if the texts or the available width have
			// changed since.
			if (_fontCache != null)
			{
				return _textSize;
			}

			const TextFormatFlags Flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding;
			var graphics = GInfo.Graphics;
			var avaiableTextWidth = CalcAvailableTextWidth();
			var font = base.PaintAppearance.GetFont();
			if (this.FirstColumnTextFont == null)
			{
				this.FirstColumnTextFont = new Font(font, FontStyle.Bold);
				_fontCache = new FontCache(graphics, font);
			}

			var firstColumnSize = new Size(avaiableTextWidth, 0);
			this.FirstColumnTextSize = TextRenderer.MeasureText(graphics, FirstColumnText, this.FirstColumnTextFont, firstColumnSize, Flags);

			// The value is first measured in the width left beside the label.
			var secondLineTextWidth = avaiableTextWidth - this.FirstColumnTextSize.Width;
			var size = new Size(secondLineTextWidth, 0);

			var secondColumnSize = TextRenderer.MeasureText(graphics, SecondColumnText, font, size, Flags);
			// A height above one font line means the value wraps. It then goes below the label and
			// is broken across the full available width.
			if (secondColumnSize.Height > font.Height)
			{
				StringFormat stringFormat = base.PaintAppearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine);
				// SecondColumnTextWords is replaced below by the break at full width, which sets
				// the size. Height is the label height plus one font line per line, e.g. a
				// 16-pixel label and three 13-pixel lines give 55.
				var breaker = new SmartTextBreaker(font.Height, new Rectangle(0, 0, secondLineTextWidth, int.MaxValue));
				var secondColumnTextWords = breaker.Break(this.SecondColumnText, _fontCache.GetCharactersWidth(base.GInfo.Graphics, this.SecondColumnText, stringFormat));

				this.SecondColumnTextWords = secondColumnTextWords;
				breaker = new SmartTextBreaker(font.Height, new Rectangle(new Point(0, 0),
					new Size(avaiableTextWidth, int.MaxValue)));
				secondColumnTextWords = breaker.Break(this.SecondColumnText,
					_fontCache.GetCharactersWidth(base.GInfo.Graphics, this.SecondColumnText, stringFormat));
				var textSize = new Size(avaiableTextWidth, this.FirstColumnTextSize.Height + (secondColumnTextWords.Count * font.Height));
				// The ToolTip is not fit for a single line.
				// See DevExpress.Utils.Internal.ToolTipControlWindow.PrepareSinglelineMode and ConrrectConstraints
				if (secondColumnTextWords.Count == 1)
					secondColumnTextWords.Insert(0, default(WordInfo));
				// The empty entry inserted for a single wrapped line keeps Count above one. The
				// painter therefore uses its line-by-line branch, which skips zero-length entries.
				this.SecondColumnTextWords = secondColumnTextWords;
				_textSize = textSize;
				return _textSize;
			}
			// On one line the value is a single entry covering the whole text. Width is label +
			// value + SecondColumnTextWidth, e.g. 80 + 50 + 30 = 160, and height is the label's
			// height.
			this.SecondColumnTextWords = new List<WordInfo>();
			this.SecondColumnTextWords.Add(new WordInfo(0, this.SecondColumnText.Length, secondColumnSize.Width));
			_textSize = new Size(this.FirstColumnTextSize.Width + secondColumnSize.Width + SecondColumnTextWidth, this.FirstColumnTextSize.Height);
			return _textSize;
		}
	}

	/// <summary>
	/// Implements a custom measurable tooltip item painter,
	/// by overriding the <see cref="ToolTipItemPainter.DrawText"/> method.
	/// </summary>
	internal class MyToolTipItemPainter : ToolTipItemPainter
	{
		/// <summary>
		/// Draws tooltip item text.
		/// </summary>
		/// <param name="e">A <see cref="DevExpress.Utils.ViewInfo.ToolTipItemInfoArgs"/> 
		/// object, which is used to provide information required for appropriate item drawing.</param>
		public override void DrawText(ToolTipItemInfoArgs e)
		{
			const TextFormatFlags Flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak |
				TextFormatFlags.NoPadding;
			var graphics = e.Graphics;
			var point = ((MeasurableToolTipItemViewInfo)e.ViewInfo).TextBounds.Location;
			var font = ((MeasurableToolTipItemViewInfo)e.ViewInfo).FirstColumnTextFont;
			var font2 = e.ViewInfo.PaintAppearance.GetFont();

			// Tracks the bottom of the drawn text so the skinned separator sits below it. With no
			// wrapped lines, it stays at the bottom of the label.
			var secondColumnTextHeight = point.Y + ((MeasurableToolTipItemViewInfo)e.ViewInfo).FirstColumnTextSize.Height;
			// draw first line
			var foreColor = e.ViewInfo.PaintAppearance.GetForeColor();
			var flags = Flags | TextFormatFlags.Default;
			TextRenderer.DrawText(graphics, ((MeasurableToolTipItemViewInfo)e.ViewInfo).FirstColumnText, font,
				new Rectangle(point, ((MeasurableToolTipItemViewInfo)e.ViewInfo).FirstColumnTextSize), foreColor,
				flags);
			// draw second column
			if (((MeasurableToolTipItemViewInfo)e.ViewInfo).SecondColumnTextWords.Count == 1)
			{
				// A single entry means the value fits beside the label, so it is right-aligned
				// across the item's full width on the label's line.
				flags = Flags | TextFormatFlags.Right;
				TextRenderer.DrawText(graphics, ((MeasurableToolTipItemViewInfo)e.ViewInfo).SecondColumnText, font2,
					new Rectangle(point.X, point.Y, e.Bounds.Width, ((MeasurableToolTipItemViewInfo)e.ViewInfo).FirstColumnTextSize.Height), foreColor,
					flags);
			}
			else
			{
				// The counter starts at 1, so the first value line is drawn one font height below
				// the top, under a one-line label.
				var i = 1;
				foreach (WordInfo word in ((MeasurableToolTipItemViewInfo)e.ViewInfo).SecondColumnTextWords)
				{
					if (word.Length == 0)
						continue;

					var bounds = new Rectangle(point.X, point.Y + (i * font2.Height), e.Bounds.Width, font2.Height);
					i++;

					secondColumnTextHeight = bounds.Bottom;
					TextRenderer.DrawText(graphics,
						((MeasurableToolTipItemViewInfo)e.ViewInfo).SecondColumnText.Substring(word.Start, word.Length),
						font2, bounds, e.ViewInfo.PaintAppearance.GetForeColor(),
						TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding);
				}
			}

			var item = (BaseToolTipItem)e.ViewInfo.Item;
			var superToolTip = item.Container;
			// The container's last item, found by reference comparison, gets no separator.
			var superToolTipItem = superToolTip.Items[superToolTip.Items.Count - 1];
			if (ReferenceEquals(superToolTipItem, e.ViewInfo.Item))
			{
				// Item is the last in the list
				// No need to draw a line
				return;
			}
			if (e.ViewInfo.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
			{
				// Draw skinned line
				var skin = DevExpress.Skins.CommonSkins.GetSkin(((ToolTipItemViewInfo)((MeasurableToolTipItemViewInfo)e.ViewInfo)).LookAndFeel);
				var editorInfoArgs = new DevExpress.Skins.SkinElementInfo(
					skin[DevExpress.Skins.CommonSkins.SkinToolTipSeparator],
					((ToolTipItemViewInfo)((MeasurableToolTipItemViewInfo)e.ViewInfo)).Bounds);
				// The skinned separator is one pixel high, spans the item bounds and sits at the
				// bottom of the last drawn text.
				editorInfoArgs.Bounds = new Rectangle(e.Bounds.X, secondColumnTextHeight, e.Bounds.Width, 1);
				editorInfoArgs.State = e.State;
				editorInfoArgs.Cache = e.Cache;
				DevExpress.Skins.SkinElementPainter.Default.DrawObject(editorInfoArgs);

			}
			else
			{
				// Draw screen line
				var textBounds = ((MeasurableToolTipItemViewInfo)e.ViewInfo).TextBounds;
				// Without a skin, a light line one pixel and a dark line two pixels below the text
				// bounds form the separator.
				e.Paint.DrawLine(e.Graphics, e.Cache.GetPen(SystemColors.Control),
					new Point(textBounds.Left, textBounds.Bottom + 1), new Point(textBounds.Right, textBounds.Bottom + 1));
				e.Paint.DrawLine(e.Graphics, e.Cache.GetPen(SystemColors.ControlDark),
					new Point(textBounds.Left, textBounds.Bottom + 2), new Point(textBounds.Right, textBounds.Bottom + 2));

			}
		}
	}
}
