/*
 * Returns the SQL Server monitor's texts from the SqlMonitorSR resources embedded in this
 * assembly: dashboard names and tooltips, Overview metric titles, a not-supported message and Top
 * Queries tab names. Each property passes its own name as the key to GetString. GetString reads
 * the calling thread's current UI culture on every call, so a culture change shows on the next
 * read. The ResourceManager is created on first use and kept for later reads.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the SQL Server monitor document (Properties/SqlMonitorSR.resx).
	/// </summary>
	internal static class SqlMonitorSR
	{
		private static ResourceManager resourceManager;

		private static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					// The base name must match the embedded resource's full name; if no resource
					// set is found, GetString throws MissingManifestResourceException.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.SqlMonitorSR", typeof(SqlMonitorSR).Assembly);
				}
				return resourceManager;
			}
		}

		private static string GetString(string name)
		{
			// A key that is missing from the resources, including the neutral fallback, gives null
			// rather than an exception.
			return ResourceManager.GetString(name, CultureInfo.CurrentUICulture);
		}

		/// <summary>
		/// Every key string equals its property name, so a property and its resource entry must be
		/// renamed together, or the property returns null.
		/// </summary>
		public static string DashboardName_BackupHistory
		{
			get { return GetString("DashboardName_BackupHistory"); }
		}

		public static string DashboardName_BackupHistory_Tooltip
		{
			get { return GetString("DashboardName_BackupHistory_Tooltip"); }
		}

		public static string DashboardName_DataIO
		{
			get { return GetString("DashboardName_DataIO"); }
		}

		public static string DashboardName_Databases
		{
			get { return GetString("DashboardName_Databases"); }
		}

		public static string DashboardName_Overview
		{
			get { return GetString("DashboardName_Overview"); }
		}

		public static string DashboardName_Sessions
		{
			get { return GetString("DashboardName_Sessions"); }
		}

		public static string DashboardName_TopQueries
		{
			get { return GetString("DashboardName_TopQueries"); }
		}

		public static string DashboardName_WaitStats
		{
			get { return GetString("DashboardName_WaitStats"); }
		}

		public static string MetricNotSupportedMessage
		{
			get { return GetString("MetricNotSupportedMessage"); }
		}

		/// <summary>
		/// The metric titles carry the Overview_MetricTitle_ prefix in both the property and the
		/// key, so a resource entry without that prefix is never read by these properties.
		/// </summary>
		public static string Overview_MetricTitle_AllDisks
		{
			get { return GetString("Overview_MetricTitle_AllDisks"); }
		}

		public static string Overview_MetricTitle_BatchRequests
		{
			get { return GetString("Overview_MetricTitle_BatchRequests"); }
		}

		public static string Overview_MetricTitle_Compilations
		{
			get { return GetString("Overview_MetricTitle_Compilations"); }
		}

		public static string Overview_MetricTitle_Connections
		{
			get { return GetString("Overview_MetricTitle_Connections"); }
		}

		public static string Overview_MetricTitle_CpuUtilization
		{
			get { return GetString("Overview_MetricTitle_CpuUtilization"); }
		}

		public static string Overview_MetricTitle_Deadlocks
		{
			get { return GetString("Overview_MetricTitle_Deadlocks"); }
		}

		public static string Overview_MetricTitle_DefaultPool
		{
			get { return GetString("Overview_MetricTitle_DefaultPool"); }
		}

		public static string Overview_MetricTitle_DiskActivity
		{
			get { return GetString("Overview_MetricTitle_DiskActivity"); }
		}

		public static string Overview_MetricTitle_DiskRead
		{
			get { return GetString("Overview_MetricTitle_DiskRead"); }
		}

		public static string Overview_MetricTitle_DiskWrite
		{
			get { return GetString("Overview_MetricTitle_DiskWrite"); }
		}

		public static string Overview_MetricTitle_FullScans
		{
			get { return GetString("Overview_MetricTitle_FullScans"); }
		}

		public static string Overview_MetricTitle_IoLatency
		{
			get { return GetString("Overview_MetricTitle_IoLatency"); }
		}

		public static string Overview_MetricTitle_MemoryServer
		{
			get { return GetString("Overview_MetricTitle_MemoryServer"); }
		}

		public static string Overview_MetricTitle_MemoryTotal
		{
			get { return GetString("Overview_MetricTitle_MemoryTotal"); }
		}

		public static string Overview_MetricTitle_MemoryUtilization
		{
			get { return GetString("Overview_MetricTitle_MemoryUtilization"); }
		}

		public static string Overview_MetricTitle_PageFaults
		{
			get { return GetString("Overview_MetricTitle_PageFaults"); }
		}

		public static string Overview_MetricTitle_PageLifeExpectancy
		{
			get { return GetString("Overview_MetricTitle_PageLifeExpectancy"); }
		}

		public static string Overview_MetricTitle_PageLookups
		{
			get { return GetString("Overview_MetricTitle_PageLookups"); }
		}

		public static string Overview_MetricTitle_PageReads
		{
			get { return GetString("Overview_MetricTitle_PageReads"); }
		}

		public static string Overview_MetricTitle_PageSplits
		{
			get { return GetString("Overview_MetricTitle_PageSplits"); }
		}

		public static string Overview_MetricTitle_PageWrites
		{
			get { return GetString("Overview_MetricTitle_PageWrites"); }
		}

		public static string Overview_MetricTitle_RangeScans
		{
			get { return GetString("Overview_MetricTitle_RangeScans"); }
		}

		public static string Overview_MetricTitle_ReadLatency
		{
			get { return GetString("Overview_MetricTitle_ReadLatency"); }
		}

		/// <summary>
		/// Like every getter here, this one looks the text up again on each read and keeps nothing
		/// itself.
		/// </summary>
		public static string Overview_MetricTitle_ServerProperties
		{
			get { return GetString("Overview_MetricTitle_ServerProperties"); }
		}

		public static string Overview_MetricTitle_TotalCPU
		{
			get { return GetString("Overview_MetricTitle_TotalCPU"); }
		}

		public static string Overview_MetricTitle_Transactions
		{
			get { return GetString("Overview_MetricTitle_Transactions"); }
		}

		public static string Overview_MetricTitle_WaitingTasks
		{
			get { return GetString("Overview_MetricTitle_WaitingTasks"); }
		}

		public static string Overview_MetricTitle_WriteLatency
		{
			get { return GetString("Overview_MetricTitle_WriteLatency"); }
		}

		/// <summary>
		/// Keys are compared case-sensitively by default, so the resource entries must keep Plan
		/// and SQL spelled exactly as here.
		/// </summary>
		public static string TopQueriesTabName_Plan
		{
			get { return GetString("TopQueriesTabName_Plan"); }
		}

		public static string TopQueriesTabName_SQL
		{
			get { return GetString("TopQueriesTabName_SQL"); }
		}
	}
}
