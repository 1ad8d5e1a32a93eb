/*
 * Grid view for schema comparison results. Before the base class draws a TargetOwner cell, it
 * checks the row's TargetObject value and the schema mapping of its Include object. If there is no
 * target and the mapping renames the schema, the cell shows the mapped target schema name in the
 * disabled skin color.
 */
using DevExpress.XtraGrid.Views.Base;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System.Data;

namespace Devart.SytaTor.Compare
{
	public class SqlSchemaCompareGridView : SchemaCompareGridView
	{
		public SqlSchemaCompareGridView() : base() { }

        protected override void OnCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "TargetOwner")
            {
                DataRow dr = GetDataRow(e.RowHandle);
                SchemaMappingObject schemaMapping = ((SqlSchemaComparisonObject)dr["Include"]).SchemaMapping;
                
                string targetOwner = dr["TargetObject"].ToString();
                
                // A mapping with equal source and target names counts as unmapped, so a dbo to dbo
                // mapping changes nothing.
                bool isSchemaNameMapped = schemaMapping != null && schemaMapping.SourceSchema != schemaMapping.TargetSchema;
                
                if (string.IsNullOrEmpty(targetOwner) && isSchemaNameMapped)
                {
                    e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.Disabled);
                    e.DisplayText = schemaMapping.TargetSchema;
                }
            }

            // Runs for every cell, after any substitution.
            base.OnCustomDrawCell(e);
        }
    }
}
