/*
 * Fixed English captions for the SQL comparison pages: the options page that chooses which
 * management studio release opens synchronization scripts, the data mapping page's schema-mapping
 * button and its hint, the backup-folder and open-in-editor check boxes, and the schema mapping
 * page's Refresh, Reset and Unmap All buttons and its mapped-only check box. Each name joins the
 * page, the control and the property the text is for, and each getter returns a literal.
 */
namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Captions of the Schema and Data Compare pages and controls.
	/// </summary>
	internal static class SqlCompareRes
	{
		public static string SqlComparisonSqlEditorOptionsPage_lbSettings_Text { get { return "Open synchronization scripts in"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS19_Properties_Caption { get { return "SQL Server Management Studio 19"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS2012_Properties_Caption { get { return "SQL Server Management Studio 2012"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS2014_Properties_Caption { get { return "SQL Server Management Studio 2014"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS2016_Properties_Caption { get { return "SQL Server Management Studio 2016"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS2017_Properties_Caption { get { return "SQL Server Management Studio 17"; } }
		public static string SqlComparisonSqlEditorOptionsPage_rbMSSMS2018_Properties_Caption { get { return "SQL Server Management Studio 18"; } }
		public static string SqlDataComparisonMappingPage_biMapOwners_Caption { get { return "Map Schemas"; } }
		public static string SqlDataComparisonMappingPage_biMapOwners_Hint { get { return "Maps the schemas of the source to the schemas of the target"; } }
		public static string SqlDataSynchronizationOptionsPage_chkCreateBackupFolder_Text { get { return "Create the backup folder"; } }
		public static string SqlSchemaComparisonSchemaMappingPage_biRefresh_Caption { get { return "Refresh"; } }
		public static string SqlSchemaComparisonSchemaMappingPage_biReset_Caption { get { return "Reset"; } }
		public static string SqlSchemaComparisonSchemaMappingPage_biUnmapAll_Caption { get { return "Unmap All"; } }
		public static string SqlSchemaComparisonSchemaMappingPage_chkCompareMappedOnly_Text { get { return "Compare only the mapped schemas"; } }
		public static string SqlSchemaSynchronizationOutputPage_chkOpenScriptInEditor_Text { get { return "Open the script in the editor"; } }
	}
}
