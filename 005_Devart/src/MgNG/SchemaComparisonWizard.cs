/*
 * Specializes the schema comparison wizard for SQL Server. Callers set the source and target
 * through SetProperty, and each call replaces that side's provider on SchemaComparison.
 * CheckConnectionsValid and CompareWithScripts later read those providers to validate the pair and
 * to pick which pages to show. Page names registered in RegisterPages are string keys, and
 * CanShowPage and GetUISequenceStep match on them, so a rename must change all three places.
 */
using Devart.ComponentModel.Runtime;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.MetadataProviders;
using Devart.SytaTor.Compare.UI;
using Devart.SytaTor.Compare.UI.Wizards;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace MgNG;

internal class SchemaComparisonWizard : Devart.SytaTor.Compare.Wizards.SchemaComparisonWizard
{
	/// <summary>
	/// The UI sequence step that GetUISequenceStep reports for the options page when
	/// CompareWithScripts() is true, in place of the base step.
	/// </summary>
	private const UISequenceSteps ScriptsComparisonOptionsStep = (UISequenceSteps)68;

	public SchemaComparisonWizard(IIocContainer container) : base(container)
	{
	}

	public override bool IsNavigationSupported => true;

	protected override void RegisterPages()
	{
		// The pages are registered in wizard order: source/target, options, mapping, then table
		// mapping.
		RegisterPage(typeof(SchemaComparisonSourceTargetPage), "PageSchemaComparisonSourceTarget", CompareSR.ComparisonSourceTargetPageCaption, CompareSR.ComparisonSourceTargetPageDescription, DbHelpKeywords.SchemaComparisonSourceTargetPage);
		RegisterPage(typeof(SchemaComparisonOptionsPage), "PageSchemaComparisonOptions", CompareSR.SchemaComparisonOptionsPageCaption, CompareSR.SchemaComparisonOptionsPageDescription, DbHelpKeywords.SchemaComparisonOptionsPage);
		RegisterPage(typeof(SchemaComparisonMappingPage), "PageSchemaComparisonMapping", CompareSR.SchemaComparisonMappingPageCaption, CompareSR.SchemaComparisonMappingPageDescription, DbHelpKeywords.SchemaComparisonMappingPage);
		RegisterPage(typeof(Devart.SytaTor.Compare.Wizards.SchemaComparisonTableMappingPage), "PageSchemaComparisonTableMapping", CompareSR.SchemaComparisonTableMappingPageCaption, CompareSR.SchemaComparisonTableMappingPageDescription, DbHelpKeywords.SchemaComparisonTableMappingPage);
	}

	/// <summary>
	/// When ImmediateExecution is set, this hides every page. Otherwise, when the current page is
	/// table mapping, it is shown only if the comparison does not use scripts. All other cases go
	/// to the base rule. This test checks currentPageName, not nextPageName.
	/// </summary>
	protected override bool CanShowPage(bool isCurrent, string nextPageName, string currentPageName)
	{
		if (ImmediateExecution)
		{
			return false;
		}
		if (currentPageName == "PageSchemaComparisonTableMapping")
		{
			return !CompareWithScripts();
		}

		return base.CanShowPage(isCurrent, nextPageName, currentPageName);
	}

	/// <summary>
	/// Errors from the base check are returned unchanged. Any non-error base result becomes
	/// OKResult unless both sides are database providers on the same connection, which yields the
	/// DacError error.
	/// </summary>
	protected override IResult CheckConnectionsValid()
	{
		IResult iResult = base.CheckConnectionsValid();
		if (!iResult.Severity.IsError())
		{
			DatabaseMetadataProvider databaseMetadataProvider = SchemaComparison.SourceProvider as DatabaseMetadataProvider;
			// If either side is not a DatabaseMetadataProvider, for example a scripts folder or a
			// source control revision, the same-connection check is skipped.
			if (databaseMetadataProvider != null)
			{
				DatabaseMetadataProvider databaseMetadataProvider2 = SchemaComparison.TargetProvider as DatabaseMetadataProvider;
				if (databaseMetadataProvider2 != null && databaseMetadataProvider.IsSameConnection(databaseMetadataProvider2.ConnectionSupport))
				{
					return ValidationResult.CreateError(MsSqlSR.DacError);
				}
			}
			return ValidationResult.OKResult;
		}
		return iResult;
	}

	/// <summary>
	/// Each recognized name builds a new SQL Server provider from value and assigns it to one side
	/// of SchemaComparison, which drops that side's previous provider. A value of the wrong type
	/// throws InvalidCastException at the cast.
	/// </summary>
	public override void SetProperty(string propertyName, object value)
	{
		switch (propertyName)
		{
			case "SourceDataConnectionSupport":
				IDataConnectionSupport source = (IDataConnectionSupport)value;
				SchemaComparison.SourceProvider = new SqlDatabaseMetadataProvider(string.Empty, source);
				break;
			case "TargetDataConnectionSupport":
				IDataConnectionSupport dataConnectionSupport = (IDataConnectionSupport)value;
				SchemaComparison.TargetProvider = new SqlDatabaseMetadataProvider(string.Empty, dataConnectionSupport);
				break;
			case "SourceSourceControlMetadataProvider":
				SourceControlMetadataProviderInfo sourceControlMetadataProviderInfo = (SourceControlMetadataProviderInfo)value;
				SchemaComparison schemaComparison4 = SchemaComparison;
				// The source control provider takes the wizard's container, then the repository
				// and revision copied from the info object. The target case below does the same.
				SqlSourceControlMetadataProvider sqlSourceControlMetadataProvider = new SqlSourceControlMetadataProvider(Container);
				sqlSourceControlMetadataProvider.RepositoryInfo = sourceControlMetadataProviderInfo.RepositoryInfo;
				sqlSourceControlMetadataProvider.RevisionId = sourceControlMetadataProviderInfo.RevisionId;
				schemaComparison4.SourceProvider = sqlSourceControlMetadataProvider;
				break;
			case "TargetSourceControlMetadataProvider":
				SourceControlMetadataProviderInfo sourceControlMetadataProviderInfo2 = (SourceControlMetadataProviderInfo)value;
				SchemaComparison schemaComparison3 = SchemaComparison;
				SqlSourceControlMetadataProvider sqlSourceControlMetadataProvider2 = new SqlSourceControlMetadataProvider(Container);
				sqlSourceControlMetadataProvider2.RepositoryInfo = sourceControlMetadataProviderInfo2.RepositoryInfo;
				sqlSourceControlMetadataProvider2.RevisionId = sourceControlMetadataProviderInfo2.RevisionId;
				schemaComparison3.TargetProvider = sqlSourceControlMetadataProvider2;
				break;
			case "SourceScriptsFolderMetadataProvider":
				SchemaComparison schemaComparison2 = SchemaComparison;
				SqlScriptsFolderMetadataProvider sqlScriptsFolderMetadataProvider = new SqlScriptsFolderMetadataProvider(Container);
				// The scripts folder provider is given the folder path passed as value.
				sqlScriptsFolderMetadataProvider.FolderPath = (string)value;
				schemaComparison2.SourceProvider = sqlScriptsFolderMetadataProvider;
				break;
			case "TargetScriptsFolderMetadataProvider":
				SchemaComparison schemaComparison = SchemaComparison;
				SqlScriptsFolderMetadataProvider sqlScriptsFolderMetadataProvider2 = new SqlScriptsFolderMetadataProvider(Container);
				sqlScriptsFolderMetadataProvider2.FolderPath = (string)value;
				schemaComparison.TargetProvider = sqlScriptsFolderMetadataProvider2;
				break;
			default:
				// Names not listed here, such as other wizard settings, are handled by the base
				// wizard.
				base.SetProperty(propertyName, value);
				break;
		}
	}

	protected override UISequenceSteps GetUISequenceStep(string pageName)
	{
		// Only the options page is redirected. Every other page name, or a comparison without
		// scripts, gets the base step.
		if (pageName == "PageSchemaComparisonOptions" && CompareWithScripts())
		{
			return ScriptsComparisonOptionsStep;
		}
		return base.GetUISequenceStep(pageName);
	}
}
