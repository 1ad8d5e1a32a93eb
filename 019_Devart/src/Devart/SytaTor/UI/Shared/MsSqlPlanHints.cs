namespace Devart.SytaTor.UI.Shared
{
	/// <summary>
	/// The captions of plan elements named by their schema value (an operation type such as
	/// "FetchQuery"): the profiler's resource of that name, or the name itself when there is none.
	/// </summary>
	internal static class MsSqlPlanHints
	{
		/// <summary>
		/// shortCaption: the resource "&lt;name&gt;ShortDescription" is tried first.
		/// </summary>
		public static string Hint(string name, bool shortCaption)
		{
			if (string.IsNullOrEmpty(name))
			{
				return name;
			}
			string text = shortCaption ? Devart.SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager.GetString(name + "ShortDescription") : null;
			if (string.IsNullOrEmpty(text))
			{
				text = Devart.SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager.GetString(name);
			}
			return string.IsNullOrEmpty(text) ? name : text;
		}
	}
}
