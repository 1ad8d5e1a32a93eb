namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// A row of a plan element's hint that is a value only (e.g. an element of a list).
	/// </summary>
	internal class ProfilerToolTipValueItem : ProfilerToolTipItemBase
	{
		public ProfilerToolTipValueItem(string text)
		{
			Text = text;
		}
	}
}
