/*
 * Reads the query profiler's history node texts by key through MsSqlProfilerSR's ResourceManager
 * and Culture, so setting MsSqlProfilerSR.Culture changes these texts as well.
 */
namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// The texts of the results control's history nodes (in MsSqlProfilerSR's resources).
	/// </summary>
	internal static class QueryProfilerSR
	{
		public static string Explain
		{
			get { return Get("Explain"); }
		}

		public static string PlanTree
		{
			get { return Get("PlanTree"); }
		}

		public static string PlanXml
		{
			get { return Get("PlanXml"); }
		}

		public static string Diagram
		{
			get { return Get("Diagram"); }
		}

		public static string TopOperations
		{
			get { return Get("TopOperations"); }
		}

		/// <summary>
		/// A key absent from those resources gives null.
		/// </summary>
		private static string Get(string name)
		{
			return Devart.SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager.GetString(name, Devart.SytaTor.SqlServer.MsSqlProfilerSR.Culture);
		}
	}
}
