/*
 * Supplies SQL Server rules for the data comparison options: descriptions, enablement based on
 * what the source and target servers support, cascading changes, and hiding IgnoreWhiteSpace.
 * IsEnabled reads the values that SetValue writes. SetValue adds the dependent options to
 * optionsToRefresh so their enabled state is re-evaluated.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	internal sealed class SqlDataComparisonOptionGroupController : DataComparisonOptionGroupController
	{
		public override string GetDescription(object context, IOptionGroup group, string name)
		{
			return name switch
			{
				"RoundFloatTypes" => SqlCompareSR.DataComparisonOptionDesc_RoundFloatTypes,
				"IgnoreCase" => SqlCompareSR.DataComparisonOptionDesc_IgnoreCase,
				"CompareViews" => SqlCompareSR.DataComparisonOptionDesc_CompareViews,
				"IsIgnoreTime" => SqlCompareSR.DataComparisonOptionDesc_IgnoreTime,
				"IgnoreComputedColumns" => CompareSR.DataComparisonOptionDesc_IgnoreComputedColumns,
				"IgnoreWhiteSpace" => SqlCompareSR.DataComparisonOption_IgnoreWhitespacesDescription,
				_ => base.GetDescription(context, group, name),
			};
		}

		public override bool IsEnabled(object context, IOptionGroup group, string name)
		{
			IStorageRoutine storage = context as IStorageRoutine;
			switch (name)
			{
				case "CompareClrTypesAsBinary":
					// Enabled only when neither side is a SQL script and both target and source
					// report SupportsCompareClrTypesAsBinary; any other combination breaks out to
					// the false at the end.
					if (storage.SourceProvider.Type != StorageTypes.SqlScript && storage.TargetProvider.Type != StorageTypes.SqlScript && storage.TargetProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary"))
						return storage.SourceProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary");
					break;
				case "CompareColumnStoreTables":
					// This and the next two table kinds need target support and are enabled only
					// while CompareTables is on.
					if (!storage.TargetProvider.ServerInformation.IsPropertySupported("SupportsColumnstoreIndex"))
						return false;
					return (bool)group.GetValue("CompareTables");
				case "CompareMemoryOptimizedTables":
					if (!storage.TargetProvider.ServerInformation.IsPropertySupported("SupportsMemoryOptimizedData"))
						return false;
					return (bool)group.GetValue("CompareTables");
				case "CompareTemporalHistoryTable":
					if (!storage.TargetProvider.ServerInformation.IsPropertySupported("SupportsTemporalTables"))
						return false;
					return (bool)group.GetValue("CompareTables");
				case "IgnoreTemporalTableSysColumns":
					if (!storage.TargetProvider.ServerInformation.IsPropertySupported("SupportsTemporalTables"))
						return false;
					// Enabled only while the temporal history table is not compared.
					return !(bool)group.GetValue("CompareTemporalHistoryTable");
			   default:
					return base.IsEnabled(context, group, name);
			}
			return false;
		}


		public override bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			// Every change is accepted.
			return true;
		}

		public override bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			// Every option routed here must carry a bool value; anything else fails this cast.
			var val = (bool)value;
			switch (name)
			{
				case "CompareTables":
					// Turning CompareTables off also turns its three dependents off; turning it on
					// leaves their values, but they are refreshed either way.
					if (!val)
					{
						group.SetValue("CompareColumnStoreTables", val);
						group.SetValue("CompareMemoryOptimizedTables", val);
						group.SetValue("CompareTemporalHistoryTable", val);
					}
					optionsToRefresh.Add("CompareColumnStoreTables");
					optionsToRefresh.Add("CompareMemoryOptimizedTables");
					optionsToRefresh.Add("CompareTemporalHistoryTable");
					break;
				case "CompareTemporalHistoryTable":
					// Turning CompareTemporalHistoryTable on forces IgnoreTemporalTableSysColumns
					// off, matching IsEnabled disabling it then.
					if (val) group.SetValue("IgnoreTemporalTableSysColumns", !val);
					optionsToRefresh.Add("IgnoreTemporalTableSysColumns");
					break;
			}
			return base.SetValue(context, group, name, val, optionsToRefresh);
		}

		public override bool IsVisible(object context, IOptionGroup group, string name)
		{
			if (name == "IgnoreWhiteSpace")
			{
				// IgnoreWhiteSpace is always hidden, although GetDescription still has text for
				// it.
				return false;
			}
			return base.IsVisible(context, group, name);
		}
	}
}
