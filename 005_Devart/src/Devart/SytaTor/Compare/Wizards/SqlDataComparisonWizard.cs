/*
 * A data comparison wizard for SQL Server registers its connections, options and owner mapping
 * pages in that order. It decides whether the comparison can be saved to a command line. It also
 * lets the properties "SourceScriptsFolderMetadataProvider" and
 * "TargetScriptsFolderMetadataProvider" replace a side with a scripts folder provider built from a
 * folder path.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.Shell;
using DevExpress.XtraLayout.Utils;
using App.SqlCompare;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SqlDataComparisonWizard : DataComparisonWizard
	{
		protected override bool AllowSaveToCommandLine
		{
			// Allowed only when the command line feature is available and the host IDE is not
			// Visual Studio.
			get { return ServiceManager.Features.IsAvailable("DataComparerCommandLine") && !(ServiceManager.Shell.IdeType == IdeType.VisualStudio); }
		}

		public SqlDataComparisonWizard(IIocContainer container)
			: base(container)
		{
		}

		protected override void RegisterPages()
		{
			this.RegisterPage(typeof (SqlDataComparisonConnectionsPage), "PageDataComparisonConnections", CompareSR.ComparisonSourceTargetPageCaption,
				CompareSR.ComparisonSourceTargetPageDescription, DbHelpKeywords.DataComparisonConnectionsPage);
			this.RegisterPage(typeof (SqlDataComparisonOptionsPage), "PageDataComparisonOptions",
				CompareSR.DataComparisonOptionsPage_Caption, CompareSR.DataComparisonOptionsPage_Description, DbHelpKeywords.DataComparisonOptionsPage);
			// Registering OwnersMappingPage here meets the cast that
			// SqlDataMappingPageController.Initialize makes on its page.
			this.RegisterPage(typeof (OwnersMappingPage), "PageComparisonMapping",
				CompareSR.DataComparisonMappingPage_Caption, CompareSR.DataComparisonMappingPage_Description, DbHelpKeywords.DataComparisonMappingPage);
		}

		/// <summary>
		/// Each scripts folder property replaces that side's provider with a new one whose
		/// FolderPath is the value; a non-string value throws InvalidCastException, and every other
		/// name goes to the base wizard.
		/// </summary>
		public override void SetProperty(string propertyName, object value)
		{
			switch (propertyName)
			{
				case "SourceScriptsFolderMetadataProvider":
				{
					Devart.SytaTor.Compare.DataComparison dataComparison = this.Controller.DataComparison;
					SqlScriptsFolderMetadataProvider scriptsFolderProvider = new SqlScriptsFolderMetadataProvider(this.Container);
					scriptsFolderProvider.FolderPath = (string)value;
					dataComparison.SourceProvider = scriptsFolderProvider;
				}

					break;
				case "TargetScriptsFolderMetadataProvider":
				{
					Devart.SytaTor.Compare.DataComparison dataComparison = this.Controller.DataComparison;
					SqlScriptsFolderMetadataProvider scriptsFolderProvider = new SqlScriptsFolderMetadataProvider(this.Container);
					scriptsFolderProvider.FolderPath = (string)value;
					dataComparison.TargetProvider = scriptsFolderProvider;
				}

					break;
				default: base.SetProperty(propertyName, value);
					break;
			}
		}
	}
}
