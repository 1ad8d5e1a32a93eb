using System.Drawing;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The title of a plan element's hint, or of a category of it (in the category's colour).
	/// </summary>
	internal class ProfilerToolTipTitleItem : ProfilerToolTipItemBase
	{
		public ProfilerToolTipTitleItem(string text)
		{
			Text = text;
		}

		public ProfilerToolTipTitleItem(string text, Color foreColor)
			: this(text)
		{
			Appearance.ForeColor = foreColor;
		}

		/// <param name="foreColor">The colour's name or HTML code (a hint category's ForeColor); empty keeps the default.</param>
		public ProfilerToolTipTitleItem(string text, string foreColor)
			: this(text)
		{
			if (!string.IsNullOrEmpty(foreColor))
				Appearance.ForeColor = ColorTranslator.FromHtml(foreColor);
		}
	}
}
