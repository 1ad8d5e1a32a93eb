/*
 * Adapts the data comparison wizard controller for SQL Server. It rejects a source and target that
 * share one connection. Once the connections page validates, it turns off comparing CLR types as
 * binary if either server lacks support for it. It also adds SQL Server specific options to the
 * sets of changes that force re-mapping, re-describing, or rerunning conditions and comparison.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Data;
using Devart.SytaTor.Interfaces;
using Devart.Shell;

namespace App.SqlCompare
{
	internal class CustomDataComparisonController : DataComparisonWizardController
	{
		public CustomDataComparisonController(IIocContainer container)
			: base(container)
		{
		}

		public override DataComparison DataComparison
		{
			get
			{
				return base.DataComparison;
			}
			set
			{
				base.DataComparison = value;
			}
		}

		public override bool IsPageValid(string pageId)
		{
			bool result = base.IsPageValid(pageId);
			// Providers are adjusted only after base validation of the connections page has
			// passed.
			if (pageId == "PageDataComparisonConnections" && result)
			{
				UpdateProviders();
			}
			return result;
		}

		public override void UpdateCompareChanges(DataComparison changesObject)
		{
			base.UpdateCompareChanges(changesObject);
			// options belongs to the new comparison and options2 to the stored settings, so each
			// check below compares the stored value with the new one.
			IOptionGroup options = changesObject.Options;
			IOptionGroup options2 = ComparisonSettingsStorage.Options;

			// If any of these five flags differs, both condition retrieval and comparison are
			// added to the pending operations. Using |= keeps any operations already set by the
			// base call.
			if (OptionIsChanged<bool>("IgnoreTimestampColumns", options2, options) || OptionIsChanged<bool>("IgnoreIdentityColumns", options2, options)
				|| OptionIsChanged<bool>("IgnoreTemporalTableSysColumns", options2, options) || OptionIsChanged<bool>("IgnoreRowguidColumns", options2, options) 
				|| OptionIsChanged<bool>("CompareClrTypesAsBinary", options2, options))
			{
				CompareOperations |= CompareOperationType.GetConditions;
				CompareOperations |= CompareOperationType.Compare;
			}
		}

		protected override bool CheckConnectionsValid()
		{
			var sourceConnectionProvider = DataComparison.SourceProvider as DatabaseMetadataProvider;
			var targetConnectionProvider = DataComparison.TargetProvider as DatabaseMetadataProvider;
			// Both providers must be database metadata providers with a connection before the
			// same-connection test runs. A database compared with its own connection is rejected
			// with an error, and base validation is then skipped.
			if (sourceConnectionProvider != null && targetConnectionProvider != null && sourceConnectionProvider.ConnectionSupport != null && targetConnectionProvider.ConnectionSupport != null
				&& sourceConnectionProvider.IsSameConnection(targetConnectionProvider.ConnectionSupport))
			{
				MessageService.ShowError(WizardWindow, MsSqlSR.DacError);

				return false;
			}
			return base.CheckConnectionsValid();
		}

		protected override bool HasMappingOptionsChanges(DataComparison comparisonData, IOptionGroup options, IOptionGroup previousOptions)
		{
			// A change to any of these six toggles, or any change the base detects, counts as a
			// mapping change.
			return base.HasMappingOptionsChanges(comparisonData, options, previousOptions) ||
				   OptionIsChanged<bool>("IgnoreTimestampColumns", options, previousOptions) ||
				   OptionIsChanged<bool>("IgnoreIdentityColumns", options, previousOptions) ||
				   OptionIsChanged<bool>("IgnoreTemporalTableSysColumns", options, previousOptions) ||
				   OptionIsChanged<bool>("IgnoreRowguidColumns", options, previousOptions) ||
				   OptionIsChanged<bool>("CompareMemoryOptimizedTables", options, previousOptions) ||
				   OptionIsChanged<bool>("CompareTemporalHistoryTable", options, previousOptions);
		}

		protected override bool HasDescribeOptionsChanges(IOptionGroup options, IOptionGroup previousOptions)
		{
			return base.HasDescribeOptionsChanges(options, previousOptions) ||
				OptionIsChanged<bool>("CompareColumnStoreTables", options, previousOptions);
		}

		private void UpdateProviders()
		{
            IMetadataProvider sourceMetadataProvider = DataComparison.SourceProvider;
            IMetadataProvider targetMetadataProvider = DataComparison.TargetProvider;

            DataComparisonWizard wizard = Wizard as DataComparisonWizard;
            // It is enough for one side to lack the SupportsCompareClrTypesAsBinary property for
            // the option to be forced off on both.
            if (!sourceMetadataProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary")
                || !targetMetadataProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary"))
            {
                bool cmp = (bool)DataComparison.Options.GetValue("CompareClrTypesAsBinary");

                // ChangeSequence is called only when a true value is actually cleared, so the
                // wizard's page sequence is rebuilt only on a real change.
                if (cmp)
                {
                    DataComparison.Options.SetValue("CompareClrTypesAsBinary", false);
                    wizard.ChangeSequence();
                }
            }
        }
	}
}
