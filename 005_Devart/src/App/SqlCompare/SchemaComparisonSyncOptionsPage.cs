/*
 * Registers the schema comparison version of the shared SQL editor options page. It supplies the
 * option group key that the base page reads and writes, and a help keyword replacing the base
 * default.
 */
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlCompare
{
	/// <summary>
	/// Controls which editor should be used to display schema comparison scripts.
	/// </summary>
	[OptionPage(Id = "SchemaComparisonSync", Order = 10, Category = "SchemaComparison", Name = "SynchronizationOptionsPage", Resource = typeof(CommonServicesSR), Feature = "SchemaComparerUI")]
	[SchemaComparisonOptionPageCategory]
    internal class SchemaComparisonSyncOptionsPage : SqlComparisonSqlEditorOptionsPage
	{
		/// <summary>
		/// The base page opens, reads and finishes the group under this key in its load, apply and
		/// discard methods.
		/// </summary>
		protected override string OptionGroup
		{
			get { return "SqlServerSchemaCompareDocument"; }
		}
		
		public override string HelpKeyword
		{
            get { return global::Devart.SytaTor.Utils.DbHelpKeywords.OptionsSchemaComparisonSync; }
		}
	}
}
