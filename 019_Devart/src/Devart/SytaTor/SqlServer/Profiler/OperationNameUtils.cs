using Devart.SytaTor.UI.Shared;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The names the profiler shows for operators and statement types.
	/// </summary>
	internal static class OperationNameUtils
	{
		/// <summary>
		/// The profiler's caption of the name (MsSqlPlanHints); without one, the name split into
		/// words ("IndexSeek" gives "Index Seek").
		/// </summary>
		public static string GetProfilerOperationName(string name, bool shortName)
		{
			string hint = MsSqlPlanHints.Hint(name, shortName);
			return hint == name ? StringUtils.SplitWordBySpace(name) : hint;
		}
	}
}
