/*
 * Configures the SQL schema comparison wizard. It registers four pages by name and builds a source
 * or target metadata provider from each named property the shell sets. It also rejects two
 * database providers that share one connection. CanShowPage and GetUISequenceStep match the
 * registered names when comparing with scripts.
 */
using Devart.ComponentModel.Runtime;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.MetadataProviders;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace ECDq {
	internal class SqlSchemaComparisonWizard : SchemaComparisonWizard {
		public SqlSchemaComparisonWizard(IIocContainer container):base(container)
		{
		}

		/// <summary>
		/// Reports navigation as supported in every case.
		/// </summary>
		public override bool IsNavigationSupported {
			get { return true; }
		}

		/// <summary>
		/// The second argument of each call is the name that CanShowPage and GetUISequenceStep
		/// compare against.
		/// </summary>
		protected override void RegisterPages() {
			RegisterPage(typeof (xCp9), "PageSchemaComparisonSourceTarget",
				CompareSR.ComparisonSourceTargetPageCaption,
				CompareSR.ComparisonSourceTargetPageDescription, DbHelpKeywords.SchemaComparisonSourceTargetPage);
			RegisterPage(typeof (SCst), "PageSchemaComparisonOptions",
				CompareSR.SchemaComparisonOptionsPageCaption,
				CompareSR.SchemaComparisonOptionsPageDescription, DbHelpKeywords.SchemaComparisonOptionsPage);
			RegisterPage(typeof (YCsx), "PageSchemaComparisonMapping",
				CompareSR.SchemaComparisonMappingPageCaption,
				CompareSR.SchemaComparisonMappingPageDescription, DbHelpKeywords.SchemaComparisonMappingPage);
			RegisterPage(typeof(SchemaComparisonTableMappingPage), "PageSchemaComparisonTableMapping",
				CompareSR.SchemaComparisonTableMappingPageCaption,
				CompareSR.SchemaComparisonTableMappingPageDescription, DbHelpKeywords.SchemaComparisonTableMappingPage);
		}

		protected override bool CanShowPage(bool showImmediately, string pageName, string pageTitle) {
			// During immediate execution no page is shown. Otherwise the table mapping page shows
			// only when CompareWithScripts() is false, and every other page defers to the base.
			if (ImmediateExecution)
				return false;
			if (pageTitle == "PageSchemaComparisonTableMapping")
				return !CompareWithScripts();
			return base.CanShowPage(showImmediately, pageName, pageTitle);
		}

		protected override IResult CheckConnectionsValid() {
			var check = base.CheckConnectionsValid();

			// A non-error base result is replaced by OKResult. The exception is when both
			// providers are database providers and the source reports the target's connection as
			// the same, which yields the DacError error.
			if (!check.Severity.IsError()) {
				var srcProvider = SchemaComparison.SourceProvider as DatabaseMetadataProvider;

				if (srcProvider != null) {
					var dest = SchemaComparison.TargetProvider as DatabaseMetadataProvider;

					if (dest != null && srcProvider.IsSameConnection(dest.ConnectionSupport))
						return ValidationResult.CreateError(MsSqlSR.DacError);
				}

				return ValidationResult.OKResult;
			}

			return check;
		}

		/// <summary>
		/// Each known name casts the value to its expected type, so a value of another type throws
		/// InvalidCastException; unknown names go to the base.
		/// </summary>
		public override void SetProperty(string name, object value) {
			switch (name) {
				case "SourceDataConnectionSupport":
					var srcDataConnection = (IDataConnectionSupport) value;
					// Assigning replaces any provider set earlier for that side; database
					// providers get an empty string plus the given connection.
					SchemaComparison.SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, srcDataConnection);
					break;
				case "TargetDataConnectionSupport":
					var destDataConnection = (IDataConnectionSupport) value;
					SchemaComparison.TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, destDataConnection);
					break;
				case "SourceSourceControlMetadataProvider":
					var srcMetadataInfo = (SourceControlMetadataProviderInfo) value;
					// Source control providers take the repository and revision from the info
					// object and receive the wizard's container.
					SchemaComparison.SourceProvider = new SqlSourceControlMetadataProvider(Container) {
						RepositoryInfo = srcMetadataInfo.RepositoryInfo,
						RevisionId = srcMetadataInfo.RevisionId
					};
					break;

				case "TargetSourceControlMetadataProvider":
					var destMetadataInfo = (SourceControlMetadataProviderInfo) value;
					SchemaComparison.TargetProvider = new SqlSourceControlMetadataProvider(Container) {
						RepositoryInfo = destMetadataInfo.RepositoryInfo,
						RevisionId = destMetadataInfo.RevisionId
					};
					break;

				case "SourceScriptsFolderMetadataProvider":
					SchemaComparison.SourceProvider = new SqlScriptsFolderMetadataProvider(Container) {
						FolderPath = (string) value
					};
					break;
				case "TargetScriptsFolderMetadataProvider":
					SchemaComparison.TargetProvider = new SqlScriptsFolderMetadataProvider(Container) {
						FolderPath = (string) value
					};
					break;
				default:
					base.SetProperty(name, value);
					break;
			}
		}

		protected override UISequenceSteps GetUISequenceStep(string id) {
			// When comparing with scripts, the options page gets EnableNext and ShowNow; every
			// other case keeps the base step.
			if (id == "PageSchemaComparisonOptions" && CompareWithScripts())
				return UISequenceSteps.EnableNext | UISequenceSteps.ShowNow;
			return base.GetUISequenceStep(id);
		}
	}
}
