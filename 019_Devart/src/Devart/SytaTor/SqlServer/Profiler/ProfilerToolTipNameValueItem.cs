namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// A "name: value" row of a plan element's hint.
	/// </summary>
	internal class ProfilerToolTipNameValueItem : ProfilerToolTipItemBase
	{
		public ProfilerToolTipNameValueItem(string name, string value)
		{
			Name = name;
			Value = value;
			Text = string.IsNullOrEmpty(name) ? value : name + ": " + value;
		}

		public string Name { get; private set; }

		public string Value { get; private set; }
	}
}
