/*
 * Describes Service Broker message types and object-level extended properties, and provides the
 * shared base types that attach child rows to parent models. MessageTypesDescribe turns each row
 * into a SqlMessageTypeModel with its validation mode and, when present, a reference to an XML
 * schema collection. ExtendedPropertiesDescribe gathers in BeforeFetch the collection for each
 * parent type passed to its constructor, and its lookup methods search those collections by name.
 * ChildObjectDescribe.AddToParent links a model to whatever FindParent returns.
 * ObjectExtendedPropertiesDescribe sets each property's parent from the row's schema, object name
 * and type code.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using System;
using System.Collections.Generic;
using System.Data;

namespace vA
{
    internal class MessageTypesDescribe : LAk
    {
        public MessageTypesDescribe()
            : base("Message Types")
        {
        }

        /// <summary>
        /// Only message types with an id above 65535 are read, in id order. Every join is a LEFT
        /// join, so a type without an owner or a schema collection still returns a row, with NULLs
        /// in those columns.
        /// </summary>
        public override string GetQuery(string prm)
        {
            return "SELECT\r\n" +
"  mt.name,\r\n" +
"  p.name AS owner,\r\n" +
"  mt.validation,\r\n" +
"  x.name AS xml_schema_collection,\r\n" +
"  s.name AS xml_schema_name\r\n" +
"FROM sys.service_message_types as mt WITH(NOLOCK)\r\n" +
"LEFT JOIN sys.database_principals as p WITH(NOLOCK)\r\n" +
"  ON p.principal_id = mt.principal_id\r\n" +
"LEFT JOIN sys.xml_schema_collections as x WITH(NOLOCK)\r\n" +
"  ON mt.xml_collection_id = x.xml_collection_id\r\n" +
"LEFT JOIN sys.schemas as s WITH(NOLOCK)\r\n" +
"  ON x.schema_id = s.schema_id\r\n" +
"WHERE\r\n" +
"  mt.message_type_id > 65535\r\n" +
"ORDER BY\r\n" +
"  mt.message_type_id";
        }

        public override void Read(IDataReader rdr)
        {
            var msgType = new SqlMessageTypeModel(new ObjectModelName(Context.NameConverter,null), V9());

            // A NULL collection becomes null. That value both selects the validation type and
            // causes the reference below to be skipped.
            string xmlSchemaCollection = rdr.IsDBNull(rdr.GetOrdinal("xml_schema_collection")) ? null : rdr.GetString(rdr.GetOrdinal("xml_schema_collection"));
            msgType.ValidationType = GetValidationType(rdr.GetString(rdr.GetOrdinal("validation")), xmlSchemaCollection);

            if (!string.IsNullOrEmpty(xmlSchemaCollection))
            {
                // The reference is built from the collection's schema name and name, with the role
                // name ValidationSchema.
                msgType.AddReference(IP(rdr.GetString(rdr.GetOrdinal("xml_schema_name")), xmlSchemaCollection, DbObjectType.XmlSchemaCollection, "ValidationSchema"));
            }

            Read(msgType, rdr);
        }

        /// <summary>
        /// The key is trimmed before matching, and a null key throws on Trim. For example, "X" with
        /// a null collection gives XML, while "X" with a collection gives ValidXmlDocument. "E"
        /// gives Empty, and any other key gives None.
        /// </summary>
        MessageValidationType GetValidationType(string validationKey, string xmlSchemaCollection)
        {
            switch (validationKey.Trim())
            {
                case "X":
                    return string.IsNullOrEmpty(xmlSchemaCollection) ? MessageValidationType.XML : MessageValidationType.ValidXmlDocument;
                case "E":
                    return MessageValidationType.Empty;
                default:
                    return MessageValidationType.None;
            }
        }
    }

    internal class ObjectExtendedPropertiesDescribe : ExtendedPropertiesDescribe
    {
        /// <summary>
        /// Type mask whose string form, returned by xi.Uy, fills the IN list of the query.
        /// </summary>
        static readonly DbObjectType type = DbObjectType.Table | DbObjectType.View | DbObjectType.TableValuedFunction
            | DbObjectType.Function | DbObjectType.Procedure | DbObjectType.Synonym
            | DbObjectType.Trigger | DbObjectType.Rule | DbObjectType.Sequence | DbObjectType.XmlSchemaCollection
            | DbObjectType.Default;

        /// <summary>
        /// Each argument becomes one key in the parent-collection list built in BeforeFetch, so the
        /// arguments must be distinct values.
        /// </summary>
        public ObjectExtendedPropertiesDescribe()
            : base("Object Extended Properties", DbObjectType.Table, DbObjectType.View, DbObjectType.TableValuedFunction,
                DbObjectType.Function, DbObjectType.Procedure, DbObjectType.Synonym, DbObjectType.Schema | DbObjectType.Trigger,
                DbObjectType.Rule, DbObjectType.Sequence | DbObjectType.XmlSchemaCollection | DbObjectType.Default)
        {
        }

        public override string GetQuery(string prm)
        {
            // If M5() does not hold, this describe has no query and throws NotSupportedException.
            if (M5())
            {
                var typeString = xi.Uy(type);
                // minor_id = 0 keeps properties on the object itself rather than on its columns,
                // and the named tools property is excluded. RTRIM strips the padding from
                // one-letter type codes before the IN test. Rows are ordered by schema, object and
                // property name.
                return string.Format("SELECT\r\n" +
"  SCHEMA_NAME(o.schema_id) AS schema_name,\r\n" +
"  o.name AS object_name,\r\n" +
"  o.type,\r\n" +
"  p.name,\r\n" +
"  p.class,\r\n" +
"  p.value AS property_value,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\n" +
"FROM sys.extended_properties AS p WITH(NOLOCK)\r\n" +
"JOIN sys.objects AS o WITH(NOLOCK) ON p.major_id = o.object_id\r\n" +
"WHERE\r\n" +
"  p.class = 1 AND\r\n" +
"  p.minor_id = 0 AND\r\n" +
"  RTRIM(o.type) IN ({0}) AND\r\n" +
"  p.name <> 'microsoft_database_tools_support'\r\n" +
"ORDER BY\r\n" +
"  schema_name,\r\n" +
"  object_name,\r\n" +
"  p.name", typeString);
            }
            throw new NotSupportedException();
        }

        public override void Read(IDataReader rdr)
        {
            SqlExtendedPropertyModel extendedProperty = bo(rdr);

            string schemaObject = rdr.GetString(rdr.GetOrdinal("schema_name")),
                nameObject = rdr.GetString(rdr.GetOrdinal("object_name")),
                typeObject = rdr.GetString(rdr.GetOrdinal("type"));
            // The row's type code is converted by xi.D1 and becomes the type of the parent
            // reference built from the schema and object name.
            var type = xi.D1(typeObject, true);

            extendedProperty.Parent = IP(schemaObject, nameObject, type);

            bb(extendedProperty);
        }
    }

    /// <summary>
    /// Base for describes whose rows belong to a parent model; each subclass defines how the parent
    /// is found through FindParent.
    /// </summary>
    internal abstract class ChildObjectDescribe : xi
    {
        readonly protected DbObjectType _parentType;
        protected abstract Devart.SytaTor.IDbObjectModel FindParent(string nameObject, string schemaObject = null);

        protected ChildObjectDescribe(DbObjectType parentType, string describeName)
            : base(describeName)
        {
            _parentType = parentType;
        }

        protected void AddToParent(Devart.SytaTor.IDbObjectModel model, string schemaObject, string nameObject)
        {
            // Only the object name and schema are used for the search. When no parent is found,
            // the model is not added at all.
            var resultModelParent = FindParent(nameObject, schemaObject);
            if (resultModelParent != null)
            {
                // The model takes the found parent's RootUID and UID before bb is called with
                // _parentType.
                model.RootUID = resultModelParent.RootUID;
                model.ParentUID = resultModelParent.UID;
                model.Parent = IP(schemaObject, nameObject, resultModelParent.Type);

                bb(model, _parentType);
            }
        }

        /// <summary>
        /// Pairs a collection with a search index; the index starts at zero unless another value is
        /// given.
        /// </summary>
        protected struct CollectionPosition
        {
            public int Index;
            public Devart.SytaTor.Repository.IDescribeModelCollection Collection;

            public CollectionPosition(Devart.SytaTor.Repository.IDescribeModelCollection collection, int index = 0)
            {
                Collection = collection;
                Index = index;
            }
        }
    }

    internal abstract class ExtendedPropertiesDescribe : ChildObjectDescribe
    {
        /// <summary>
        /// Parent types given at construction. Each must be distinct, because SortedList.Add throws
        /// on a repeated key.
        /// </summary>
        DbObjectType[] _parentTypes;
        /// <summary>
        /// Rebuilt on every BeforeFetch. It holds only the parent types for which the context
        /// returned a collection, kept in key order.
        /// </summary>
        SortedList<DbObjectType, CollectionPosition> _collections;

        protected ExtendedPropertiesDescribe(string describeName, params DbObjectType[] parentTypes)
            : base(null, describeName)
        {
            _parentTypes = parentTypes;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _collections = new SortedList<DbObjectType, CollectionPosition>();
            foreach (DbObjectType parentType in _parentTypes)
            {
                IDescribeModelCollection collection = Context.GetCollection(this, parentType);
                if (collection != null)
                {
                    _collections.Add(parentType, new CollectionPosition(collection));
                }
            }
        }

        protected override IDbObjectModel FindParent(string nameObject, string schemaObject = null)
        {
            // No owner name is given, so the search uses the owner-less lookup and returns the
            // first match across all collections.
            return FindModel(null, nameObject, schemaObject);
        }

        protected IDbObjectModel FindModelByType(DbObjectType parentType, string ownerName, string nameObject, string schemaObject)
        {
            IDbObjectModel model;
            // Returns null both when the type has no collection and when the name is not found in
            // that collection.
            if (!_collections.ContainsKey(parentType) || !TryFind(_collections[parentType], ownerName, nameObject, schemaObject, out model))
            {
                return null;
            }
            return model;
        }

        protected IDbObjectModel FindModel(string ownerName, string nameObject, string schemaObject)
        {
            // Collections are tried in SortedList key order, and the first match is returned.
            foreach (KeyValuePair<DbObjectType, CollectionPosition> item in _collections)
            {
                IDbObjectModel model;
                if (TryFind(item.Value, ownerName, nameObject, schemaObject, out model))
                {
                    return model;
                }
            }
            return null;
        }

        bool TryFind(CollectionPosition position, string ownerName, string nameObject, string schemaObject, out IDbObjectModel model)
        {
            int index = position.Index;
            // A null owner selects yV.Ju; otherwise yV.cR is called and also receives the owner
            // name. Both start from the position's index, passed by reference.
            model = ownerName == null
                ? yV.Ju(position.Collection, schemaObject, nameObject, ref index)
                : yV.cR(position.Collection, schemaObject, nameObject, ownerName, ref index);
            if (model != null)
            {
                position.Index = index;
                return true;
            }
            return false;
        }
    }
}
