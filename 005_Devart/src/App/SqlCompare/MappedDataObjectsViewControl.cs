/*
 * Lists tables from several schemas and keeps each schema name once. With a schema comparison
 * mapper, a schema is kept only if the mapping covers it: as a source key on the source side, or
 * as any entry's target schema on the target side.
 */
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Controls;

namespace App.SqlCompare
{
    internal class MappedDataObjectsViewControl : DataObjectsViewControl
    {
        public MappedDataObjectsViewControl() : base()
        {
        }

        protected override bool MultiSchemas
        {
            get
            {
                return true;
            }
        }

        protected override string GetTableSchema(IDbTable table)
        {
            return table.SchemaName;
        }

        protected override void AddSchema(IDbTable table)
        {
            // Any other mapping type, or no mapping, uses the base rule.
            SqlSchemaComparisonObjectMapper schemaObjectMapper = this.mapping as SqlSchemaComparisonObjectMapper;
            if (schemaObjectMapper == null)
            {
                base.AddSchema(table);
                return;
            }
            string schema = GetTableSchema(table);
            if (this.schemaNames.IndexOf(schema) != -1)
                return;
            if (this.isSource ? schemaObjectMapper.SchemaMapping.MappingData.SchemasMap.ContainsKey(schema) : schemaObjectMapper.SchemaMapping.MappingData.SchemasMap.Count(sm => sm.Value.Count(sm1 => sm1.TargetSchema.Equals(schema)) > 0) > 0)
                this.schemaNames.Add(schema);
        }
    }
}
