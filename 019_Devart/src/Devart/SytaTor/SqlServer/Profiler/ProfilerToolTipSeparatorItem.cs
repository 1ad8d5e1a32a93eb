namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The line between two categories of a plan element's hint.
	/// </summary>
	internal class ProfilerToolTipSeparatorItem : ProfilerToolTipItemBase
	{
		public ProfilerToolTipSeparatorItem()
		{
			Text = string.Empty;
		}
	}
}
