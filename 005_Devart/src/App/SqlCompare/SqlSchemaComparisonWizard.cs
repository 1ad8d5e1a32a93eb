/*
 * Configures the SQL Server schema comparison wizard by registering four pages in order:
 * source/target, options, schema mapping and table mapping. It decides which of those pages appear
 * and turns named property values into metadata providers for the source and target. Page
 * visibility depends on ImmediateExecution and CompareWithScripts, which hides the table mapping
 * page and changes the options page's sequence step. CheckConnectionsValid adds a check on top of
 * the base one that rejects comparing a database connection with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.UI;
using Devart.Shell.Wizards;
using Devart.SytaTor.SqlServer;

namespace App.SqlCompare
{
	class SqlSchemaComparisonWizard : Devart.SytaTor.Compare.Wizards.SchemaComparisonWizard
	{
		public SqlSchemaComparisonWizard(IIocContainer Container) : base(Container)
		{
		}

		public override bool IsNavigationSupported
		{
			get
			{
				return true;
			}
		}

		protected override bool AllowSaveToCommandLine
		{
			get
			{
				// Saving to the command line is allowed only when the SchemaComparerCmd feature is
				// available.
				bool flag = ServiceManager.Features.IsAvailable("SchemaComparerCmd");
				return flag;
			}
		}

		protected override void RegisterPages()
		{
			// Registration order sets page order, and the keys given here are the ones CanShowPage
			// and GetUISequenceStep test.
			this.RegisterPage(typeof(SourceTargetPage), "PageSchemaComparisonSourceTarget", CompareSR.ComparisonSourceTargetPageCaption, CompareSR.ComparisonSourceTargetPageDescription, Devart.SytaTor.Utils.DbHelpKeywords.SchemaComparisonSourceTargetPage);
			this.RegisterPage(typeof(SchemaOptionsPage), "PageSchemaComparisonOptions", CompareSR.SchemaComparisonOptionsPageCaption, CompareSR.SchemaComparisonOptionsPageDescription, Devart.SytaTor.Utils.DbHelpKeywords.SchemaComparisonOptionsPage);
			this.RegisterPage(typeof(SqlSchemaMappingPage), "PageSchemaComparisonMapping", CompareSR.SchemaComparisonMappingPageCaption, CompareSR.SchemaComparisonMappingPageDescription, Devart.SytaTor.Utils.DbHelpKeywords.SchemaComparisonMappingPage);
			this.RegisterPage(typeof(SchemaComparisonTableMappingPage), "PageSchemaComparisonTableMapping", CompareSR.SchemaComparisonTableMappingPageCaption, CompareSR.SchemaComparisonTableMappingPageDescription, Devart.SytaTor.Utils.DbHelpKeywords.SchemaComparisonTableMappingPage);
		}

		protected override bool CanShowPage(bool allowBack, string nextKey, string pageKey)
		{
			// In immediate execution no page is shown, whatever its key.
			if (base.ImmediateExecution)
			{
				return false;
			}
			if ((pageKey != "PageSchemaComparisonTableMapping"))
			{
				return base.CanShowPage(allowBack, nextKey, pageKey);
			}
			// The table mapping page appears only when the comparison does not involve scripts.
			return !base.CompareWithScripts();
		}

		protected override bool CheckConnectionsValid()
		{
			if (!base.CheckConnectionsValid())
			{
				return false;
			}
			var sourceProvider = base.SchemaComparison.SourceProvider as Devart.SytaTor.Compare.DatabaseMetadataProvider;
			var targetProvider = base.SchemaComparison.TargetProvider as Devart.SytaTor.Compare.DatabaseMetadataProvider;
			// The check applies only when both sides are database providers, so script-folder or
			// source-control providers skip it; when both share one connection, the DacError
			// message is shown and validation fails.
			bool isSameConnection = sourceProvider != null && targetProvider != null && sourceProvider.IsSameConnection(targetProvider.ConnectionSupport);
			if (isSameConnection)
			{
				ServiceManager.Messages.ShowError(base.CurrentPage as IWin32Window, MsSqlSR.DacError);
			}
			return !isSameConnection;
		}

		/// <summary>
		/// Sets the value of the specific property.
		/// </summary>
		/// <param name="name">Property name.</param>
		/// <param name="value">Property value.</param>
		public override void SetProperty(string name, object value)
		{
			// Each known name replaces the source or target provider of the schema comparison. The
			// value must be of the type cast in that case, or an InvalidCastException is thrown,
			// and unknown names fall through to the base.
			switch (name)
			{
				case "SourceDataConnectionSupport":
					IDataConnectionSupport sourceConnectionSupport = (IDataConnectionSupport)value;
					base.SchemaComparison.SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, sourceConnectionSupport);
					break;
				case "TargetDataConnectionSupport":
					IDataConnectionSupport targetConnectionSupport = (IDataConnectionSupport)value;
					base.SchemaComparison.TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, targetConnectionSupport);
					break;
				case "SourceSourceControlMetadataProvider":
					SourceControlMetadataProviderInfo sourceProviderInfo = (SourceControlMetadataProviderInfo)value;
					// Source-control providers take repository and revision from the passed info
					// object.
					base.SchemaComparison.SourceProvider = new SqlSourceControlMetadataProvider(base.Container) { RepositoryInfo = sourceProviderInfo.RepositoryInfo, RevisionId = sourceProviderInfo.RevisionId };
					break;
				case "TargetSourceControlMetadataProvider":
					SourceControlMetadataProviderInfo targetProviderInfo = (SourceControlMetadataProviderInfo)value;
					base.SchemaComparison.TargetProvider = new SqlSourceControlMetadataProvider(base.Container) { RepositoryInfo = targetProviderInfo.RepositoryInfo, RevisionId = targetProviderInfo.RevisionId };
					break;
				case "SourceScriptsFolderMetadataProvider":
					// For scripts folders the value is the folder path string.
					base.SchemaComparison.SourceProvider = new SqlScriptsFolderMetadataProvider(base.Container) { FolderPath = (string)value };
					break;
				case "TargetScriptsFolderMetadataProvider":
					base.SchemaComparison.TargetProvider = new SqlScriptsFolderMetadataProvider(base.Container) { FolderPath = (string)value };
					break;
				default:
					base.SetProperty(name, value);
					break;
			}
		}

		protected override UISequenceSteps GetUISequenceStep(string pageKey)
		{
			// When comparing with scripts, the options page step becomes Back instead of what the
			// base returns.
			if ((pageKey == "PageSchemaComparisonOptions" && base.CompareWithScripts()))
			{
				return UISequenceSteps.Back;
			}
			return base.GetUISequenceStep(pageKey);
		}
	}
}
