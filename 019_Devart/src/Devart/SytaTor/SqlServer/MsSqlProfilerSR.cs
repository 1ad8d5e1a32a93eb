using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the SQL Server query profiler (MsSqlProfilerSR.resx); a name the resources do
	/// not hold gives null from ResourceManager.GetString.
	/// </summary>
	internal static class MsSqlProfilerSR
	{
		private static ResourceManager resourceManager;

		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.MsSqlProfilerSR", typeof(MsSqlProfilerSR).Assembly);
				}
				return resourceManager;
			}
		}

		public static CultureInfo Culture { get; set; }

		public static string SpatialGuess
		{
			get { return ResourceManager.GetString("SpatialGuess", Culture); }
		}

		public static string FullUpdateForOnlineIndexBuild
		{
			get { return ResourceManager.GetString("FullUpdateForOnlineIndexBuild", Culture); }
		}

		public static string NoJoinPredicate
		{
			get { return ResourceManager.GetString("NoJoinPredicate", Culture); }
		}

		public static string SpillToTempDbDescription
		{
			get { return ResourceManager.GetString("SpillToTempDbDescription", Culture); }
		}

		public static string SortSpillDetails
		{
			get { return ResourceManager.GetString("SortSpillDetails", Culture); }
		}

		public static string HashSpillDetails
		{
			get { return ResourceManager.GetString("HashSpillDetails", Culture); }
		}

		public static string AffectingConvertWarningDescription
		{
			get { return ResourceManager.GetString("AffectingConvertWarningDescription", Culture); }
		}

		public static string ColumnsWithNoStatistics
		{
			get { return ResourceManager.GetString("ColumnsWithNoStatistics", Culture); }
		}

		public static string UDF
		{
			get { return ResourceManager.GetString("UDF", Culture); }
		}

		public static string StoredProc
		{
			get { return ResourceManager.GetString("StoredProc", Culture); }
		}

		public static string Then
		{
			get { return ResourceManager.GetString("Then", Culture); }
		}

		public static string Else
		{
			get { return ResourceManager.GetString("Else", Culture); }
		}
	}
}
