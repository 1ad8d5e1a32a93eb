/*
 * Registers the data comparison version of the shared SQL editor options page. It supplies only
 * the option group key under which the base page stores the synchronization editor choice, and
 * this page's help keyword.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlCompare
{	
	/// <summary>
    /// Controls which editor should be used to display data comparison scripts.
	/// </summary>
	[OptionPage(Id = "DataComparisonSync", Order = 10, Category = "DataComparison", Name = "SynchronizationOptionsPage", Resource = typeof(CommonServicesSR), Feature = "DataComparerUI")] 
	[DataComparisonOptionPageCategory]
    internal class DataComparisonSyncOptionsPage : SqlComparisonSqlEditorOptionsPage
	{		
		/// <summary>
		/// This key differs from the schema comparison page's key, so the two comparisons keep
		/// separate editor choices.
		/// </summary>
		protected override string OptionGroup
		{
			get { return "SqlServerDataCompareDocument"; }
		}
		
		public override string HelpKeyword
		{
            get { return global::Devart.SytaTor.Utils.DbHelpKeywords.OptionsDataComparisonSync; }
		}
	}
}
