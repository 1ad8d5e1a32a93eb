/*
 * An options page for SQL Server data comparison that differs from its base only by reporting
 * "SqlServerDataComparison" as its options key.
 */
using DevExpress.XtraLayout;
using Devart.SytaTor;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell.UI.XtraBars;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	public class SqlDataComparisonOptionsPage : DataComparisonOptionsPage
	{
		public SqlDataComparisonOptionsPage(IWizard wizard)
			: base(wizard)
		{
		}

		protected override string OptionsId
		{
			get { return "SqlServerDataComparison"; }
		}
	}
}
