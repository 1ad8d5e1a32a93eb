/*
 * Lists table schemas for SQL Server data comparison. With a SQL schema mapper, a schema is added
 * once and only when the mapping covers it. On the source side it must be a map key, and on the
 * target side it must be some entry's target schema.
 */
using System.Linq;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Represents data objects placement control.
    /// </summary>
    internal class SqlDataObjectsViewControl : Devart.SytaTor.Compare.DataObjectsViewControl
    {
        /// <summary>
        /// Creates an instance of the SqlDataObjectsViewControl class.
        /// </summary>
        public SqlDataObjectsViewControl()
        {
        }

        /// <summary>
        /// Receives whether multiple schemas are supported by the current provider.
        /// </summary>
        protected override System.Boolean MultiSchemas
        {
            get { return true; }
        }

        protected override System.String GetTableSchema(Devart.SytaTor.IDbTable table)
        {
            return table.SchemaName;
        }
        protected override void AddSchema(Devart.SytaTor.IDbTable table)
        {
            // Without a SQL schema mapper, the base rule decides.
            if (!(mapping is Devart.SytaTor.Compare.SqlSchemaComparisonObjectMapper sqlMapping))
            {
                base.AddSchema(table);
                return;
            }
            System.String tableSchema = GetTableSchema(table);
            if (schemaNames.IndexOf(tableSchema) == -1)
            {
                // For example, with dbo mapped to sales, source dbo and target sales are listed,
                // while target dbo is not listed unless another entry targets it.
                if (isSource && sqlMapping.SchemaMapping.MappingData.SchemasMap.ContainsKey(tableSchema) || (!isSource && sqlMapping.SchemaMapping.MappingData.SchemasMap.Count(sm => sm.Value.Count(sm1 => sm1.TargetSchema.Equals(tableSchema)) > 0) > 0))
                    schemaNames.Add(tableSchema);
            }
        }
    }
}
