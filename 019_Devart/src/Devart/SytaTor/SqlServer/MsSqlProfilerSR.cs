/*
 * Gives the query profiler its texts from the MsSqlProfilerSR resources embedded in this assembly:
 * plan warning descriptions, execution statistics labels, actual and estimated operator
 * properties, and cost captions. Every property looks up its own name with the static Culture in a
 * ResourceManager that is created on first use. The manager and the culture are public, so
 * QueryProfilerSR reads the same resources in the same culture.
 */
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
					// Created on the first read of any property and reused after that; the base
					// name must match the embedded resource's full name, or lookups throw
					// MissingManifestResourceException.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.MsSqlProfilerSR", typeof(MsSqlProfilerSR).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Null until it is set, and GetString with a null culture uses the current thread's UI
		/// culture. The value is static, so setting it affects every later lookup here and in
		/// QueryProfilerSR, on all threads. A culture without localized resources falls back to its
		/// parent culture and then to the neutral resources.
		/// </summary>
		public static CultureInfo Culture { get; set; }

		public static string SpatialGuess
		{
			// Each getter looks the text up again with whatever Culture holds at that moment; this
			// class caches no text.
			get { return ResourceManager.GetString("SpatialGuess", Culture); }
		}

		public static string FullUpdateForOnlineIndexBuild
		{
			get { return ResourceManager.GetString("FullUpdateForOnlineIndexBuild", Culture); }
		}

		/// <summary>
		/// Keys equal the property names and are matched case-sensitively, so renaming a property
		/// needs the same change to its resource entry.
		/// </summary>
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

		public static string NotLiveProfilable
		{
			get { return ResourceManager.GetString("NotLiveProfilable", Culture); }
		}

		public static string NotProfilable
		{
			get { return ResourceManager.GetString("NotProfilable", Culture); }
		}

		public static string NotEnoughPermissionToUseOption
		{
			get { return ResourceManager.GetString("NotEnoughPermissionToUseOption", Culture); }
		}

		/// <summary>
		/// The statistics labels from here to LOBReadAheadReads are separate keys; each must exist
		/// in the resources, or its property returns null.
		/// </summary>
		public static string ExecutionTime
		{
			get { return ResourceManager.GetString("ExecutionTime", Culture); }
		}

		public static string CpuTime
		{
			get { return ResourceManager.GetString("CpuTime", Culture); }
		}

		public static string ElapsedTime
		{
			get { return ResourceManager.GetString("ElapsedTime", Culture); }
		}

		public static string ParseAndCompileTime
		{
			get { return ResourceManager.GetString("ParseAndCompileTime", Culture); }
		}

		public static string ScanCount
		{
			get { return ResourceManager.GetString("ScanCount", Culture); }
		}

		public static string LogicalReads
		{
			get { return ResourceManager.GetString("LogicalReads", Culture); }
		}

		public static string WaitStatistics
		{
			get { return ResourceManager.GetString("WaitStatistics", Culture); }
		}

		public static string Table
		{
			get { return ResourceManager.GetString("Table", Culture); }
		}

		public static string PhysicalReads
		{
			get { return ResourceManager.GetString("PhysicalReads", Culture); }
		}

		public static string ReadAheadReads
		{
			get { return ResourceManager.GetString("ReadAheadReads", Culture); }
		}

		public static string LOBLogicalReads
		{
			get { return ResourceManager.GetString("LOBLogicalReads", Culture); }
		}

		public static string LOBPhysicalReads
		{
			get { return ResourceManager.GetString("LOBPhysicalReads", Culture); }
		}

		public static string LOBReadAheadReads
		{
			get { return ResourceManager.GetString("LOBReadAheadReads", Culture); }
		}

		/// <summary>
		/// Actual and estimated properties use separate keys, so each pair, such as ActualRows and
		/// EstimatedRows, needs both entries.
		/// </summary>
		public static string ActualDataSize
		{
			get { return ResourceManager.GetString("ActualDataSize", Culture); }
		}

		public static string ActualExecutions
		{
			get { return ResourceManager.GetString("ActualExecutions", Culture); }
		}

		public static string ActualRebinds
		{
			get { return ResourceManager.GetString("ActualRebinds", Culture); }
		}

		public static string ActualRewinds
		{
			get { return ResourceManager.GetString("ActualRewinds", Culture); }
		}

		public static string ActualRows
		{
			get { return ResourceManager.GetString("ActualRows", Culture); }
		}

		/// <summary>
		/// Short forms such as EstCPUCost and EstCost are keys of their own beside EstimateCPUCost
		/// and EstimatedCost, not aliases of them.
		/// </summary>
		public static string EstCPUCost
		{
			get { return ResourceManager.GetString("EstCPUCost", Culture); }
		}

		public static string TableIO
		{
			get { return ResourceManager.GetString("TableIO", Culture); }
		}

		public static string BatchCost
		{
			get { return ResourceManager.GetString("BatchCost", Culture); }
		}

		public static string QueryPlanCostTooltip
		{
			get { return ResourceManager.GetString("QueryPlanCostTooltip", Culture); }
		}

		public static string EstCost
		{
			get { return ResourceManager.GetString("EstCost", Culture); }
		}

		public static string EstIOCost
		{
			get { return ResourceManager.GetString("EstIOCost", Culture); }
		}

		public static string EstOperatorCost
		{
			get { return ResourceManager.GetString("EstOperatorCost", Culture); }
		}

		public static string EstSubtreeCost
		{
			get { return ResourceManager.GetString("EstSubtreeCost", Culture); }
		}

		public static string EstimateCPUCost
		{
			get { return ResourceManager.GetString("EstimateCPUCost", Culture); }
		}

		public static string EstimatedCost
		{
			get { return ResourceManager.GetString("EstimatedCost", Culture); }
		}

		public static string EstimatedDataSize
		{
			get { return ResourceManager.GetString("EstimatedDataSize", Culture); }
		}

		public static string EstimatedExecutions
		{
			get { return ResourceManager.GetString("EstimatedExecutions", Culture); }
		}

		public static string EstimatedIOCost
		{
			get { return ResourceManager.GetString("EstimatedIOCost", Culture); }
		}

		public static string EstimatedOperatorCost
		{
			get { return ResourceManager.GetString("EstimatedOperatorCost", Culture); }
		}

		public static string EstimatedRebinds
		{
			get { return ResourceManager.GetString("EstimatedRebinds", Culture); }
		}

		public static string EstimatedRewinds
		{
			get { return ResourceManager.GetString("EstimatedRewinds", Culture); }
		}

		public static string EstimatedRows
		{
			get { return ResourceManager.GetString("EstimatedRows", Culture); }
		}

		public static string EstimatedTotalSubtreeCost
		{
			get { return ResourceManager.GetString("EstimatedTotalSubtreeCost", Culture); }
		}

		public static string Object
		{
			get { return ResourceManager.GetString("Object", Culture); }
		}

		public static string Ordered
		{
			get { return ResourceManager.GetString("Ordered", Culture); }
		}

		public static string Parallel
		{
			get { return ResourceManager.GetString("Parallel", Culture); }
		}

		public static string Partitioned
		{
			get { return ResourceManager.GetString("Partitioned", Culture); }
		}

		public static string ScanMore100Rows
		{
			get { return ResourceManager.GetString("ScanMore100Rows", Culture); }
		}

		/// <summary>
		/// A new text needs both a property here and a resource entry with the same name.
		/// </summary>
		public static string StatementOrOperation
		{
			get { return ResourceManager.GetString("StatementOrOperation", Culture); }
		}
	}
}
