/*
 * Provides DevExpress super-tooltip items that wrap their own text. TextLineBreaker splits a
 * string into TextLine ranges using per-character pixel widths. The view-info classes call it once
 * from CalcTextSize, cache the lines and the size, and the matching painters then draw each cached
 * line as a substring, one row per line. Parameter items show a bold name with a value that is
 * either right-aligned on the same row or wrapped below it, followed by a separator unless the
 * item is the container's last one. Spacer items report zero text height, and title items take
 * their color by name or from SkinColors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.Utils.ViewInfo;
using Devart.Shell;

namespace Devart.SytaTor.QueryProfiler.SqlServer.ToolTips
{
	/// <summary>
	/// SplitLines stores the text and starts a fresh line list on every call, so the breaker's
	/// fields only describe the most recent split.
	/// </summary>
	internal class TextLineBreaker
	{
		private int lineHeight;

		private string text;

		private Rectangle bounds;

		private List<TextLine> lines;

		private List<UnicodeCategory> breakCategories;

		public TextLineBreaker(int lineHeight, Rectangle bounds)
		{
			this.lineHeight = lineHeight;
			// Lines are fitted to the rectangle after the TextUtils offsets are removed, so the
			// usable width is smaller than the rectangle passed in.
			this.bounds = ApplyTextOffsets(bounds);
			breakCategories = new List<UnicodeCategory>();
			breakCategories.Add(UnicodeCategory.SpaceSeparator);
			breakCategories.Add(UnicodeCategory.LineSeparator);
			breakCategories.Add(UnicodeCategory.Control);
			breakCategories.Add(UnicodeCategory.ParagraphSeparator);
			// GetWordLength searches this list with BinarySearch, which needs ascending order;
			// unsorted, lookups could miss a category and words would not break there.
			breakCategories.Sort();
		}

		/// <summary>
		/// num3 is the current line start, num2 the scan position and num the measured width. Each
		/// pass measures from the line start to the end of the next word. With every character 10
		/// px wide, a width of 50 and the text "ab cde fg", the result is (0,2,30), (3,3,40) and
		/// (7,2,20). The recorded width still includes the trailing space, but the length does not.
		/// </summary>
		public IEnumerable<TextLine> SplitLines(string text, int[] charWidths)
		{
			this.text = text;
			lines = new List<TextLine>();
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			// The loop stops once the lines already emitted times lineHeight exceed the inner
			// height.
			while (num2 < text.Length && HasRoom())
			{
				int num4 = GetWordLength(num2);
				num = SumWidths(charWidths, num3, num2 + num4);
				if (num > bounds.Width)
				{
					// The line already holds text, so it ends just before this word, and continue
					// re-measures the same word at the start of the next line.
					if (num2 - num3 > 0)
					{
						AddLine(ref num2, ref num3, SumWidths(charWidths, num3, num2));
						continue;
					}
					// A single word wider than the line is cut character by character. The first
					// character is always taken, so the scan advances even if that one character
					// is too wide.
					num = charWidths[num2];
					num2++;
					for (int i = 1; i < num4; i++)
					{
						num += charWidths[num2];
						if (num > bounds.Width)
						{
							num -= charWidths[num2];
							// The loop leaves num2 just past the last fitting character, as
							// AddLine treats position as exclusive.
							break;
						}
						num2++;
					}
					AddLine(ref num2, ref num3, num);
				}
				else if (text[num2] == '\n')
				{
					AddLine(ref num2, ref num3, num);
				}
				else
				{
					num2 += num4;
				}
			}
			// Flushes the text left after the loop as the last line.
			if (num2 - num3 > 0)
			{
				AddLine(ref num2, ref num3, SumWidths(charWidths, num3, num2));
			}
			return lines;
		}

		/// <summary>
		/// A whitespace character counts as its own word of length 1. Otherwise the word runs until
		/// the next space, control, line or paragraph separator character, so punctuation does not
		/// break it. In "ab cd", start 0 gives 2.
		/// </summary>
		public int GetWordLength(int start)
		{
			if (char.IsWhiteSpace(text[start]))
			{
				return 1;
			}
			int num = start + 1;
			while (num < text.Length && breakCategories.BinarySearch(CharUnicodeInfo.GetUnicodeCategory(text[num])) < 0)
			{
				num++;
			}
			return num - start;
		}

		/// <summary>
		/// The end index is exclusive: start 0 and end 3 add the widths of the first three
		/// characters.
		/// </summary>
		private int SumWidths(int[] charWidths, int start, int end)
		{
			int num = 0;
			for (int i = start; i < end; i++)
			{
				num += charWidths[i];
			}
			return num;
		}

		private bool IsBlankAt(int index)
		{
			return FontCache.IsReturn(text[index]) || FontCache.IsNewLine(text[index]) || FontCache.IsSpace(text[index]) || FontCache.IsTabStop(text[index]);
		}

		private bool HasRoom()
		{
			return lines.Count * lineHeight <= bounds.Height;
		}

		/// <summary>
		/// Trailing carriage returns, line feeds, spaces and tabs are trimmed from the recorded
		/// length, but the width is kept as given. The caller's position then skips one optional
		/// CR, one optional LF and any spaces or tabs, and becomes the next line start.
		/// </summary>
		private void AddLine(ref int position, ref int lineStart, int width)
		{
			int num = position - lineStart;
			while (num > 0 && IsBlankAt(lineStart + num - 1))
			{
				num--;
			}
			lines.Add(new TextLine(lineStart, num, width));
			if (position < text.Length && FontCache.IsReturn(text[position]))
			{
				position++;
			}
			if (position < text.Length && FontCache.IsNewLine(text[position]))
			{
				position++;
			}
			while (position < text.Length && (FontCache.IsSpace(text[position]) || FontCache.IsTabStop(text[position])))
			{
				position++;
			}
			lineStart = position;
		}

		/// <summary>
		/// Moves the origin inward by the left and top offsets, and shrinks the size by both
		/// horizontal and both vertical offsets.
		/// </summary>
		private Rectangle ApplyTextOffsets(Rectangle rect)
		{
			rect.X += TextUtils.LeftOffset;
			rect.Y += TextUtils.TopOffset;
			rect.Width -= TextUtils.RightOffset + TextUtils.LeftOffset;
			rect.Height -= TextUtils.BottomOffset + TextUtils.TopOffset;
			return rect;
		}
	}

	internal class WrappedTextToolTipItem : ToolTipItem, IBoundedToolTipItem
	{
		protected override int DefaultMaxWidth => 400;

		/// <summary>
		/// Setting Bounds also sets TextBounds, so the painter draws the text from the item's outer
		/// rectangle.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return base.ViewInfo.Bounds;
			}
			set
			{
				base.ViewInfo.Bounds = value;
				base.ViewInfo.TextBounds = value;
			}
		}

		public WrappedTextToolTipItem(string text)
		{
			// An empty text is rejected here, and this guarantees that SplitLines yields at least
			// one line for the Max call in CalcTextSize.
			if (string.IsNullOrEmpty(text))
			{
				throw new ArgumentException("text");
			}
			base.Text = text;
		}

		/// <summary>
		/// The copy carries only the text and the font settings; other appearance values are not
		/// copied.
		/// </summary>
		protected override BaseToolTipItem Clone()
		{
			WrappedTextToolTipItem obj = new WrappedTextToolTipItem(base.Text);
			obj.Appearance.Font = Appearance.Font;
			obj.Appearance.Options.UseFont = Appearance.Options.UseFont;
			return obj;
		}

		protected override ObjectPainter CreatePainter()
		{
			return new WrappedTextToolTipItemPainter();
		}

		protected override BaseToolTipItemViewInfo CreateViewInfo()
		{
			return new WrappedTextToolTipItemViewInfo(this);
		}
	}

	internal class WrappedTextToolTipItemViewInfo : ToolTipItemViewInfo
	{
		private FontCache fontCache;

		private IEnumerable<TextLine> lines;

		private Size textSize;

		public WrappedTextToolTipItemViewInfo(ToolTipItem item)
			: base(item)
		{
		}

		public IEnumerable<TextLine> Lines => lines;

		/// <summary>
		/// A null fontCache marks "not yet measured"; later calls return the cached size even if
		/// the available width changes. The height is unbounded, so only the width limits wrapping.
		/// For line widths 30, 40 and 20 with 50 px available, the size is 40 wide and three font
		/// heights tall.
		/// </summary>
		protected override Size CalcTextSize()
		{
			if (fontCache == null)
			{
				fontCache = new FontCache(base.GInfo.Graphics, base.PaintAppearance.Font);
				Rectangle availableRect = new Rectangle(0, 0, CalcAvailableTextWidth(), int.MaxValue);
				StringFormat sf = base.PaintAppearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine);
				TextLineBreaker obj = new TextLineBreaker(base.PaintAppearance.FontHeight, availableRect);
				lines = obj.SplitLines(base.Text, fontCache.GetCharactersWidth(base.GInfo.Graphics, base.Text, sf));
				int num = lines.Max((TextLine l) => l.Width);
				// The widest line's width can include a trailing space, so it is capped at the
				// available width.
				num = ((num >= availableRect.Width) ? availableRect.Width : num);
				textSize = new Size(num, lines.Count() * fontCache.Height);
			}
			return textSize;
		}
	}

	internal class WrappedTextToolTipItemPainter : ToolTipItemPainter
	{
		/// <summary>
		/// Each cached line is drawn at its row index times the height TextRenderer measures for
		/// "A". Blanks trimmed from the line ends are not drawn.
		/// </summary>
		public override void DrawText(ToolTipItemInfoArgs e)
		{
			WrappedTextToolTipItemViewInfo obj = (WrappedTextToolTipItemViewInfo)e.ViewInfo;
			Font font = obj.PaintAppearance.Font;
			Rectangle textBounds = obj.TextBounds;
			string text = obj.Text;
			int num = 0;
			Size proposedSize = TextRenderer.MeasureText("A", font);
			foreach (TextLine line in obj.Lines)
			{
				Rectangle bounds = new Rectangle(textBounds.X, textBounds.Y + num * proposedSize.Height, textBounds.Width, proposedSize.Height);
				num++;
				TextRenderer.DrawText(e.Graphics, text.Substring(line.Start, line.Length), font, bounds, e.ViewInfo.PaintAppearance.GetForeColor(), TextFormatFlags.NoPadding | TextFormatFlags.TextBoxControl);
			}
		}
	}

	internal class SpacerToolTipItem : ToolTipItem, IBoundedToolTipItem
	{
		public Rectangle Bounds
		{
			get
			{
				return base.ViewInfo.Bounds;
			}
			set
			{
				base.ViewInfo.Bounds = value;
				base.ViewInfo.TextBounds = value;
			}
		}

		public SpacerToolTipItem()
		{
			// A single space gives the base measuring code some text to work with.
			base.Text = " ";
		}

		protected override BaseToolTipItem Clone()
		{
			return new SpacerToolTipItem();
		}

		protected override BaseToolTipItemViewInfo CreateViewInfo()
		{
			return new SpacerToolTipItemViewInfo(this);
		}
	}

	internal class SpacerToolTipItemViewInfo : ToolTipItemViewInfo
	{
		public SpacerToolTipItemViewInfo(ToolTipItem item)
			: base(item)
		{
		}

		/// <summary>
		/// The width comes from the base calculation, and the height is forced to zero, so the
		/// spacer adds no text height.
		/// </summary>
		protected override Size CalcTextSize()
		{
			Size result = base.CalcTextSize();
			result.Height = 0;
			return result;
		}
	}

	internal class ParameterToolTipItem : ToolTipItem, IBoundedToolTipItem
	{
		private string name;

		private string value;

		public Rectangle Bounds
		{
			get
			{
				return base.ViewInfo.Bounds;
			}
			set
			{
				base.ViewInfo.Bounds = value;
				base.ViewInfo.TextBounds = value;
			}
		}

		public ParameterToolTipItem(string name, string value)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("name");
			}
			if (string.IsNullOrEmpty(value))
			{
				throw new ArgumentException("value");
			}
			this.name = name;
			this.value = value;
			base.Text = $"{name} {value}";
		}

		protected override BaseToolTipItem Clone()
		{
			return this;
		}

		protected override ObjectPainter CreatePainter()
		{
			return new ParameterToolTipItemPainter();
		}

		protected override BaseToolTipItemViewInfo CreateViewInfo()
		{
			return new ParameterToolTipItemViewInfo(this, name, value);
		}
	}

	internal class ParameterToolTipItemViewInfo : ToolTipItemViewInfo
	{
		private FontCache fontCache;

		private Size textSize;

		/// <summary>
		/// NameText receives the first string and ValueText the second, in the order
		/// ParameterToolTipItem passes them.
		/// </summary>
		public ParameterToolTipItemViewInfo(ToolTipItem item, string paramType, string paramName)
			: base(item)
		{
			NameText = paramType;
			ValueText = paramName;
		}

		public Font BoldFont { get; private set; }

		public string NameText { get; private set; }

		public string ValueText { get; private set; }

		public Size NameSize { get; private set; }

		public IList Lines { get; private set; }

		/// <summary>
		/// Measures once, then returns the cached size. The bold name is measured first, then the
		/// value in the width that remains. If the value needs more than one line, the layout is
		/// the name on the top row with the value lines below it; otherwise name and value share
		/// one row.
		/// </summary>
		protected override Size CalcTextSize()
		{
			if (fontCache != null)
			{
				return textSize;
			}
			Graphics graphics = base.GInfo.Graphics;
			int width = CalcAvailableTextWidth();
			TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
			Font font = base.PaintAppearance.GetFont();
			if (BoldFont == null)
			{
				BoldFont = new Font(font, FontStyle.Bold);
				fontCache = new FontCache(graphics, font);
			}
			Size proposedSize = new Size(width, 0);
			NameSize = TextRenderer.MeasureText(graphics, NameText, BoldFont, proposedSize, flags);
			Size proposedSize2 = new Size(width - NameSize.Width, 0);
			Size size = TextRenderer.MeasureText(graphics, ValueText, font, proposedSize2, flags);
			if (size.Height > font.Height)
			{
				StringFormat sf = base.PaintAppearance.GetStringFormat(TextOptions.DefaultOptionsMultiLine);
				TextLineBreaker obj = new TextLineBreaker(font.Height, new Rectangle(0, 0, width - NameSize.Width, int.MaxValue));
				IList lines = obj.SplitLines(ValueText, fontCache.GetCharactersWidth(base.GInfo.Graphics, ValueText, sf)).ToList();
				Lines = lines;
				// Wrapped value lines are drawn below the name from the left edge, so the value is
				// split again over the full width.
				obj = new TextLineBreaker(font.Height, new Rectangle(new Point(0, 0), new Size(width, int.MaxValue)));
				lines = obj.SplitLines(ValueText, fontCache.GetCharactersWidth(base.GInfo.Graphics, ValueText, sf)).ToList();
				Size result = (textSize = new Size(width, NameSize.Height + lines.Count * font.Height));
				// A zero-length placeholder makes Count 2, so the painter takes the multi-line
				// branch. The painter skips lines of zero length when drawing.
				if (lines.Count == 1)
				{
					lines.Insert(0, default(TextLine));
				}
				Lines = lines;
				return result;
			}
			// For a single row, one line covers the whole value, and the width adds a 30 px gap
			// between name and value.
			Lines = new List<TextLine>();
			Lines.Add(new TextLine(0, ValueText.Length, size.Width));
			return textSize = new Size(NameSize.Width + size.Width + 30, NameSize.Height);
		}
	}

	internal class ParameterToolTipItemPainter : ToolTipItemPainter
	{
		/// <summary>
		/// num tracks the bottom of the last text drawn, which is where the skin separator goes. It
		/// starts below the name row.
		/// </summary>
		public override void DrawText(ToolTipItemInfoArgs e)
		{
			ParameterToolTipItemViewInfo obj = (ParameterToolTipItemViewInfo)e.ViewInfo;
			TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
			Point location = obj.TextBounds.Location;
			Font font = obj.BoldFont;
			Font font2 = obj.PaintAppearance.GetFont();
			int num = location.Y + obj.NameSize.Height;
			flags |= TextFormatFlags.Default;
			TextRenderer.DrawText(e.Graphics, obj.NameText, font, new Rectangle(location, obj.NameSize), obj.PaintAppearance.GetForeColor(), flags);
			if (obj.Lines.Count == 1)
			{
				flags |= TextFormatFlags.Right;
				// With a single line, the value is right-aligned across the item's full width, on
				// the name's row.
				TextRenderer.DrawText(e.Graphics, obj.ValueText, font2, new Rectangle(location.X, location.Y, e.Bounds.Width, obj.NameSize.Height), obj.PaintAppearance.GetForeColor(), flags);
			}
			else
			{
				int num2 = 1;
				foreach (TextLine item in obj.Lines)
				{
					if (item.Length != 0)
					{
						Rectangle bounds = new Rectangle(location.X, location.Y + num2 * font2.Height, e.Bounds.Width, font2.Height);
						num2++;
						num = bounds.Bottom;
						TextRenderer.DrawText(e.Graphics, obj.ValueText.Substring(item.Start, item.Length), font2, bounds, e.ViewInfo.PaintAppearance.GetForeColor(), TextFormatFlags.NoPadding | TextFormatFlags.TextBoxControl);
					}
				}
			}
			SuperToolTip container = ((BaseToolTipItem)e.ViewInfo.Item).Container;
			BaseToolTipItem baseToolTipItem = container.Items[container.Items.Count - 1];
			// The last item in the container gets no separator.
			if (baseToolTipItem == e.ViewInfo.Item)
			{
				return;
			}
			if (e.ViewInfo.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
			{
				SkinElementInfo skinElementInfo = new SkinElementInfo(CommonSkins.GetSkin(obj.LookAndFeel)[CommonSkins.SkinToolTipSeparator], obj.Bounds);
				skinElementInfo.Bounds = new Rectangle(e.Bounds.X, num, e.Bounds.Width, 1);
				skinElementInfo.State = e.State;
				skinElementInfo.Cache = e.Cache;
				SkinElementPainter.Default.DrawObject(skinElementInfo);
				return;
			}
			Rectangle textBounds = obj.TextBounds;
			// Without a skin, two one-pixel lines in Control and ControlDark colors are drawn just
			// below TextBounds.
			e.Paint.DrawLine(e.Graphics, e.Cache.GetPen(SystemColors.Control), new Point(textBounds.Left, textBounds.Bottom + 1), new Point(textBounds.Right, textBounds.Bottom + 1));
			e.Paint.DrawLine(e.Graphics, e.Cache.GetPen(SystemColors.ControlDark), new Point(textBounds.Left, textBounds.Bottom + 2), new Point(textBounds.Right, textBounds.Bottom + 2));
		}
	}

	internal class ColoredTitleToolTipItem : ToolTipTitleItem, IBoundedToolTipItem
	{
		public ColoredTitleToolTipItem(string title)
		{
			if (string.IsNullOrEmpty(title))
			{
				throw new ArgumentException("text");
			}
			base.Text = title;
		}

		/// <summary>
		/// A color that starts with "SkinColors" skips the prefix plus one separator character and
		/// is parsed as a SkinColors member. If parsing fails, the color stays unchanged. Any other
		/// string goes to Color.FromName.
		/// </summary>
		public ColoredTitleToolTipItem(string title, string color)
			: this(title)
		{
			if (!string.IsNullOrEmpty(color))
			{
				string prefix = "SkinColors";
				if (color.StartsWith(prefix, StringComparison.Ordinal))
				{
					if (Enum.TryParse<SkinColors>(color.Substring(prefix.Length + 1), out var result))
					{
						Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(result);
					}
				}
				else
				{
					Appearance.ForeColor = Color.FromName(color);
				}
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return base.ViewInfo.Bounds;
			}
			set
			{
				base.ViewInfo.Bounds = value;
				base.ViewInfo.TextBounds = value;
			}
		}

		/// <summary>
		/// The new instance carries only the title text; a custom color is not carried over.
		/// </summary>
		protected override BaseToolTipItem CreateInstance()
		{
			return new ColoredTitleToolTipItem(base.Text);
		}

		protected override ObjectPainter CreatePainter()
		{
			return new TitleToolTipItemPainter();
		}
	}

	internal class TitleToolTipItemPainter : ToolTipItemPainter
	{
		/// <summary>
		/// Center and Far alignment are mapped to TextRenderer flags; any other alignment draws
		/// with the default left placement.
		/// </summary>
		public override void DrawText(ToolTipItemInfoArgs e)
		{
			TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.TextBoxControl;
			ToolTipTitleItemViewInfo toolTipTitleItemViewInfo = (ToolTipTitleItemViewInfo)e.ViewInfo;
			if (toolTipTitleItemViewInfo.PaintAppearance.HAlignment == HorzAlignment.Center)
			{
				flags |= TextFormatFlags.HorizontalCenter;
			}
			else if (toolTipTitleItemViewInfo.PaintAppearance.HAlignment == HorzAlignment.Far)
			{
				flags |= TextFormatFlags.Right;
			}
			TextRenderer.DrawText(e.Graphics, toolTipTitleItemViewInfo.Text, toolTipTitleItemViewInfo.PaintAppearance.Font, toolTipTitleItemViewInfo.TextBounds, toolTipTitleItemViewInfo.PaintAppearance.GetForeColor(), flags);
		}
	}
}
