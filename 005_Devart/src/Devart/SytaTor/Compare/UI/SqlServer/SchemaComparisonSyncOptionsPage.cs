/*
 * Registers the synchronization options page for schema comparison under the SchemaComparison
 * category. It ties the page to the SqlServerSchemaCompareDocument option group and to its own
 * help keyword. All editing behavior comes from the base SQL editor options page.
 */
namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Represents the SqlServer-specific synchronization options page for schema comparison.
    /// </summary>
    [Devart.SytaTor.SchemaComparisonOptionPageCategory]
    [Devart.Shell.OptionPageAttribute(Id = "SchemaComparisonSync", Order = 10, Category = "SchemaComparison", Name = "SynchronizationOptionsPage",
    Resource = typeof(Devart.SytaTor.CommonServicesSR), Feature = "SchemaComparer")]
    internal class SchemaComparisonSyncOptionsPage : Devart.SytaTor.Compare.SqlComparisonSqlEditorOptionsPage
    {
        protected override System.String OptionGroup
        {
            get { return "SqlServerSchemaCompareDocument"; }
        }

        public override System.String HelpKeyword
        {
            get { return Devart.SytaTor.Utils.DbHelpKeywords.OptionsSchemaComparisonSync; }
        }
    }
}
