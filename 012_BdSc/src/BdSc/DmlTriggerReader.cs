/*
 * Reads DML triggers defined on tables and views and attaches each trigger to its schema.
 * SchemaChildReader loads the schema collection in BeforeFetch. DmlTriggerReader's Read builds a
 * trigger model per row, points its target at the parent table or view, and passes it to
 * TrySetSchema. TrySetSchema adds the trigger only if its schema is among the loaded ones. The
 * provider makes this reader depend on the schema reader so that the collection is filled first.
 */
namespace BdSc
{
    using System;
    using System.Data;
    using Devart.ComponentModel;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;

    internal class DmlTriggerReader : SchemaChildReader
    {
        public DmlTriggerReader() : base("DML Triggers")
        {
        }

        /// <summary>
        /// The IN list is built from the type codes for tables and views; parent_class = 1 keeps
        /// triggers on objects and leaves out database-level triggers.
        /// </summary>
        public override string GetQuery(string Source)
        {
            return string
                .Format(
                    @"SELECT
      SCHEMA_NAME(o.schema_id) AS schema_name
    , t.name AS trigger_name
    , o.name AS parent_object_name
    , RTRIM(o.type) AS parent_object_type
    , t.parent_id
    , t.object_id
FROM sys.triggers t
JOIN sys.objects o ON o.object_id = t.parent_id
WHERE RTRIM(o.type) IN ({0}) AND parent_class = 1
ORDER BY schema_name, trigger_name"
                    , ServerReaderBase.GetTypeCodeList(DbObjectType.Table | DbObjectType.View));
        }

        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));

            SqlTriggerModel trigger = new SqlTriggerModel(
                new Devart.SytaTor.DbObjectModels.ObjectModelName(Context.NameConverter),
                GetLocation(),
                DbObjectType.Trigger);
            trigger.Name = reader.GetString(reader.GetOrdinal("trigger_name"));

            string parentObjectName = reader.GetString(reader.GetOrdinal("parent_object_name"));
            // The parent's type code from sys.objects is mapped back to an object type so the
            // target reference names a table or a view.
            DbObjectType dbObjectType = ServerReaderBase.GetObjectType(
                reader.GetString(reader.GetOrdinal("parent_object_type")), true);

            trigger.Target = CreateSchemaObjectReference(schemaName, parentObjectName, dbObjectType, DbObjectReferenceType.Object);
            // A trigger whose schema is not found is not added, with no error.
            TrySetSchema(trigger, schemaName, Devart.SytaTor.DbObjectType.Trigger);
        }
    }

    internal abstract class SchemaChildReader : ServerReaderBase
    {
        /// <summary>
        /// Filled in BeforeFetch; TrySetSchema searches it for each row.
        /// </summary>
        private IDescribeModelCollection schemas;
        /// <summary>
        /// Carried between calls and passed by reference so the lookup can update it; rows arrive
        /// ordered by schema name.
        /// </summary>
        private int schemaSearchIndex;

        public SchemaChildReader(string name) : base(name)
        {
        }


        public override void BeforeFetch()
        {
            base.BeforeFetch();
            schemas = Context.GetCollection(this, DbObjectType.Schema);
        }

        /// <summary>
        /// Sets the schema and name parts, parents the model to the matched schema and adds it with
        /// the given object type; when no schema matches, the model is dropped.
        /// </summary>
        protected void TrySetSchema(IDbObjectModel model, string schema, DbObjectType objectType = null)
        {
            var schemaModel = ModelCollectionLookup.FindByName(schemas, schema, ref schemaSearchIndex);
            if (schemaModel != null)
            {
                model.NameParts.Add("Schema", schema);
                model.NameParts.Add("Name", model.Name);
                model.RootUID = model.ParentUID = schemaModel.UID;
                model.Parent = CreateOwnerReference(schemaModel.Name, DbObjectType.Schema, DbObjectReferenceType.Default);
                AddModel(model, objectType);
            }
        }
    }
}
