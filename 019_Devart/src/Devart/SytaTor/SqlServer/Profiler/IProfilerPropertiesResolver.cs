using System.Drawing;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The colours and fonts of a plan diagram in the current visual style (a view service of the
	/// diagram).
	/// </summary>
	internal interface IProfilerPropertiesResolver
	{
		Color GetBackgroundColor();

		Color GetForeColor();

		Color GetLinkColor();

		Font GetCommentFont();
	}
}
