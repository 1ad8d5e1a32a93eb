using DevExpress.Utils;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Base of the items of a plan element's hint (ProfilerSuperToolTip widens them all to the widest).
	/// </summary>
	internal abstract class ProfilerToolTipItemBase : ToolTipItem
	{
	}
}
