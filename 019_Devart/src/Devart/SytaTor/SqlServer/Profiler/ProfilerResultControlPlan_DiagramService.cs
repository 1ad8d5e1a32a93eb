/*
 * Supplies the plan diagram's background, text and link colours and its label font to callers of
 * the resolver interface. The colours start as white, black and grey. Refresh replaces each one
 * with the visual style's colour whenever the style gives a non-empty colour.
 */
using System.Drawing;
using Devart.Shell;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The plan diagram's colours and label font, taken from the visual style (Refresh); white,
	/// black and grey until a style is given.
	/// </summary>
	internal class ProfilerResultControlPlan_DiagramService : IProfilerPropertiesResolver
	{
		/// <summary>
		/// One font object per service, and every call to GetCommentFont returns that same object.
		/// </summary>
		private Font commentFont = new Font(FontFamily.GenericSansSerif, 7.5f);

		public ProfilerResultControlPlan_DiagramService()
		{
			BackColor = Color.White;
			ForeColor = Color.Black;
			LinkColor = Color.Gray;
		}

		public Color BackColor { get; private set; }

		public Color ForeColor { get; private set; }

		public Color LinkColor { get; private set; }

		public void Refresh(IVisualStyleService visualStyleService)
		{
			if (visualStyleService == null)
				return;
			Color back = visualStyleService.GetColor(SkinColors.Window);
			Color fore = visualStyleService.GetColor(SkinColors.WindowText);
			if (!back.IsEmpty)
				BackColor = back;
			if (!fore.IsEmpty)
				ForeColor = fore;
			Color link = visualStyleService.GetColor(SkinColors.Gray);
			// BackColor has already been updated above, so the comparison is against the new
			// background. A grey equal to it is refused, and links keep their earlier colour
			// rather than blending into the window.
			if (!link.IsEmpty && link != BackColor)
				LinkColor = link;
		}

		public Color GetBackgroundColor()
		{
			return BackColor;
		}

		public Color GetForeColor()
		{
			return ForeColor;
		}

		public Color GetLinkColor()
		{
			return LinkColor;
		}

		public Font GetCommentFont()
		{
			return commentFont;
		}
	}
}
