/*
 * Adds SQL Server rules to the data comparison wizard controller. Once the base accepts the
 * connections page, comparing CLR types as binary is switched off if either server lacks support
 * for it, and the wizard sequence is changed. Changes to SQL Server column and table options widen
 * the compare operations or count as mapping or describe changes. Comparing a database with its
 * own connection is rejected before the base connection check runs.
 */
using System.Data;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Compare.MetadataProviders;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.Shell.UI;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    internal class SqlServerDataComparisonWizardController : DataComparisonWizardController
    {
        public SqlServerDataComparisonWizardController(IIocContainer container)
            : base(container)
        {
        }

        public override DataComparison DataComparison
        {
            get { return base.DataComparison; }
            set { base.DataComparison = value; }
        }

        public override bool IsPageValid(string pageId)
        {
            bool isValid = base.IsPageValid(pageId);
            // The reset runs only when the base accepts the connections page, so an invalid page
            // leaves the options as they were.
            if (pageId == "PageDataComparisonConnections" && isValid)
                ResetUnsupportedClrTypesAsBinary();

            return isValid;
        }

        public override void UpdateCompareChanges(DataComparison comparison)
        {
            base.UpdateCompareChanges(comparison);
            IOptionGroup group1 = comparison.Options;
            IOptionGroup group2 = ComparisonSettingsStorage.Options;
            // If any of these five flags differs between the stored settings and the comparison's
            // options, Modified and Equal are OR-ed into CompareOperations, and other operation
            // flags already set stay in place.
            if (OptionIsChanged<bool>("IgnoreTimestampColumns", group2, group1) || OptionIsChanged<bool>("IgnoreIdentityColumns", group2, group1) ||
                OptionIsChanged<bool>("IgnoreTemporalTableSysColumns", group2, group1) || OptionIsChanged<bool>("IgnoreRowguidColumns", group2, group1) ||
                OptionIsChanged<bool>("CompareClrTypesAsBinary", group2, group1))
            {
                base.CompareOperations |= CompareOperationType.Modified;
                base.CompareOperations |= CompareOperationType.Equal;
            }
        }

        protected override bool CheckConnectionsValid()
        {
            DatabaseMetadataProvider provider1 = this.DataComparison.SourceProvider as DatabaseMetadataProvider;
            DatabaseMetadataProvider provider2 = this.DataComparison.TargetProvider as DatabaseMetadataProvider;
            // The same-connection test applies only when both sides are database providers with
            // connection support. Otherwise it falls through to the base check.
            if (provider1 != null && provider2 != null && provider1.ConnectionSupport != null && provider2.ConnectionSupport != null && provider1.IsSameConnection(provider2.ConnectionSupport))
            {
                // On a match the error is shown and false is returned, so the base check never
                // runs.
                MessageService.ShowError(WizardWindow, MsSqlSR.DacError);
                return false;
            }
            return base.CheckConnectionsValid();
        }

        protected override bool HasMappingOptionsChanges(DataComparison comparison, IOptionGroup prevOptions, IOptionGroup currentOptions)
        {
            // Besides the base rules, a change to any of these five flags counts as a mapping
            // change. Evaluation stops at the first one found.
            return base.HasMappingOptionsChanges(comparison, prevOptions, currentOptions) || OptionIsChanged<bool>("IgnoreTimestampColumns", prevOptions, currentOptions) ||
                   OptionIsChanged<bool>("IgnoreIdentityColumns", prevOptions, currentOptions) || OptionIsChanged<bool>("IgnoreRowguidColumns", prevOptions, currentOptions) ||
                   OptionIsChanged<bool>("CompareMemoryOptimizedTables", prevOptions, currentOptions) || OptionIsChanged<bool>("CompareTemporalHistoryTable", prevOptions, currentOptions);
        }

        protected override bool HasDescribeOptionsChanges(IOptionGroup prevOptions, IOptionGroup currentOptions)
        {
            // A change to CompareColumnStoreTables counts as a describe change on top of the base
            // rules.
            return base.HasDescribeOptionsChanges(prevOptions, currentOptions) || OptionIsChanged<bool>("CompareColumnStoreTables", prevOptions, currentOptions);
        }

        private void ResetUnsupportedClrTypesAsBinary()
        {
            IMetadataProvider sourceProvider = this.DataComparison.SourceProvider;
            IMetadataProvider targetProvider = this.DataComparison.TargetProvider;
            DataComparisonWizard wizard = this.Wizard as DataComparisonWizard;
            if (!sourceProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary") ||
                !targetProvider.ServerInformation.IsPropertySupported("SupportsCompareClrTypesAsBinary"))
            {
                // The option is set to false and the sequence is changed only when it was on.
                // Repeated validation then does nothing more.
                if ((bool)this.DataComparison.Options.GetValue("CompareClrTypesAsBinary"))
                {
                    this.DataComparison.Options.SetValue("CompareClrTypesAsBinary", false);
                    wizard.ChangeSequence();
                }
            }
        }
    }
}
