/*
 * Reads partition functions with their boundary values, partition schemes with their filegroups,
 * and the extended properties of parameters, partition functions and partition schemes from SQL
 * Server catalog views. Most describes build a new model per row. PartitionFunctionRangesDescribe
 * and PartitionSchemeFilegroupsDescribe instead add data to models found in collections that their
 * BeforeFetch gets from the context. Those two keep an index across rows, pass it by reference
 * into each lookup, and read rows sorted by the owner's name. The queries for partition functions,
 * ranges, schemes and filegroups throw NotSupportedException unless M5() holds.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.SytaTor.DbObjectModels.SqlServer.Utils;
using Devart.Shell;

namespace vA
{
    internal class ParameterExtendedPropertiesDescribe : ExtendedPropertiesDescribe
    {
        /// <summary>
        /// The parents are given as two separate entries, Parameter and the combined Procedure and
        /// Parameter value, and each becomes its own key in the collection list.
        /// </summary>
        public ParameterExtendedPropertiesDescribe()
            : base("Parameter Extended Properties", DbObjectType.Parameter,
                DbObjectType.Procedure | DbObjectType.Parameter)
        {
        }

        public override string GetQuery(string db)
        {
            // Class 2 rows with minor_id > 0 are properties on parameters, and the join on
            // parameter_id supplies the parameter name. Rows are ordered by schema, object,
            // parameter position and property name.
            return "SELECT\r\n" +
"  SCHEMA_NAME(o.schema_id) AS schema_name,\r\n" +
"  o.name AS object_name,\r\n" +
"  pm.name AS parameter_name,\r\n" +
"  p.class,\r\n" +
"  o.type,\r\n" +
"  p.name,\r\n" +
"  p.value AS property_value,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\n" +
"FROM sys.extended_properties AS p WITH(NOLOCK)\r\n" +
"JOIN sys.objects AS o WITH(NOLOCK) ON p.major_id = o.object_id\r\n" +
"JOIN sys.parameters AS pm WITH(NOLOCK) ON p.major_id = pm.object_id AND p.minor_id = pm.parameter_id\r\n" +
"WHERE p.class = 2 AND p.minor_id > 0 \r\n" +
"ORDER BY\r\n" +
"  schema_name,\r\n" +
"  object_name,\r\n" +
"  pm.parameter_id,\r\n" +
"  p.name";
        }

        public override void Read(IDataReader rdr)
        {
            SqlExtendedPropertyModel extendedProperty = bo(rdr);

            string schemaObject = rdr.GetString(rdr.GetOrdinal("schema_name")),
                nameObject = rdr.GetString(rdr.GetOrdinal("object_name")),
                nameParameter = rdr.GetString(rdr.GetOrdinal("parameter_name")),
                typeObject = rdr.GetString(rdr.GetOrdinal("type"));

            // The parent is built from the owning object's schema, name and converted type, plus
            // the parameter name, with Parameter as the child type.
            var type = xi.D1(typeObject, true);
            extendedProperty.Parent = Mp(schemaObject, nameObject, nameParameter, type, DbObjectType.Parameter);

            bb(extendedProperty);
        }
    }

    internal class PartitionFunctionExtendedPropertiesDescribe : xi
    {
        public PartitionFunctionExtendedPropertiesDescribe()
            : base("Partition Function Extended Properties")
        {
        }

        public override string GetQuery(string prm)
        {
            // Class 21 rows are joined to sys.partition_functions on function_id. Partition
            // functions are not schema-scoped, so the parent is found by name alone.
            return "SELECT\r\n" +
"  pf.name AS function_name,\r\n" +
"  p.name,\r\n" +
"  p.class,\r\n" +
"  p.value as property_value,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Precision') as precision,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength\r\n" +
"FROM sys.extended_properties AS p WITH(NOLOCK)\r\n" +
"JOIN sys.partition_functions AS pf WITH(NOLOCK) ON p.major_id = pf.function_id\r\n" +
"WHERE\r\n" +
"  p.class = 21 \r\n" +
"ORDER BY\r\n" +
"  pf.name,\r\n" +
"  p.name";
        }

        public override void Read(IDataReader rdr)
        {
            SqlExtendedPropertyModel extendedProperty = bo(rdr);

            string nameFunction = rdr.GetString(rdr.GetOrdinal("function_name"));
            extendedProperty.Parent = Dj(nameFunction, DbObjectType.PartitionFunction);

            bb(extendedProperty);
        }
    }

    internal class PartitionFunctionRangesDescribe : xi
    {
        /// <summary>
        /// Holds the partition function models; it is set in BeforeFetch.
        /// </summary>
        IDescribeModelCollection _collection;
        /// <summary>
        /// Carried from row to row and passed by reference to each lookup, starting from zero.
        /// </summary>
        int _index = 0;

        public PartitionFunctionRangesDescribe()
            : base("Partition Function Ranges")
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // Read depends on this collection, and it is fetched nowhere else, so BeforeFetch must
            // run first.
            _collection = Context.GetCollection(this, DbObjectType.PartitionFunction);
        }

        public override string GetQuery(string prm)
        {
            if (M5())
            {
                // Rows are sorted by boundary_id inside each function, so the boundary values are
                // added in their defined order.
                return @"SELECT
  pr.value as partition_value,
  pf.name
FROM sys.partition_range_values pr WITH (NOLOCK)
INNER JOIN sys.partition_functions pf WITH (NOLOCK) ON pf.function_id = pr.function_id
ORDER BY pf.name, pr.boundary_id";
            }
            throw new NotSupportedException();
        }

        public override void Read(IDataReader rdr)
        {
            // If the function name is not found, the lookup gives null and the row is skipped.
            var desc = yV.cK(_collection, rdr.GetString(rdr.GetOrdinal("name")), ref _index)
                as SqlPartitionFunctionModel;

            if (desc != null)
            {
                // The converter is resolved from the SQL provider's service container on every
                // row.
                var objectNameConverter = Devart.Shell.ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
                bool stringValue;
                // The raw boundary value is turned into a string according to the name of the
                // function's data type.
                string value = SqlDataTypeValueHelper.GetValueString(desc.DataType.Name, rdr.GetValue(rdr.GetOrdinal("partition_value")), null, out stringValue, objectNameConverter);

                desc.Values.Add(value);
            }
        }
    }

    internal class PartitionFunctionsDescribe : DAs
    {
        public PartitionFunctionsDescribe()
            : base("Partition Functions")
        {
        }

        public override string GetQuery(string prm)
        {
            if (M5())
            {
                // nchar and nvarchar use two bytes per character, so max_length is halved:
                // nvarchar(50) has max_length 100 and type_length 50. The test t.system_type_id =
                // t.user_type_id joins only system types, never alias types.
                return "SELECT\r\n" +
"  pf.name as name,\r\n" +
"  pf.boundary_value_on_right AS is_right_range,\r\n" +
"  CASE WHEN t.name IN (N'nchar', N'nvarchar') THEN pp.max_length/2 ELSE pp.max_length END AS type_length,\r\n" +
"  pp.precision,\r\n" +
"  pp.scale,\r\n" +
"  t.name as type_name,\r\n" +
"  t.scale AS type_scale,\r\n" +
"  t.precision AS type_precision,\r\n" +
"  t.is_user_defined,\r\n" +
"  s.name AS type_schema_name\r\n" +
"FROM sys.partition_functions as pf WITH (NOLOCK)\r\n" +
"INNER JOIN sys.partition_parameters as pp WITH (NOLOCK) ON pf.function_id = pp.function_id\r\n" +
"INNER JOIN sys.types as t WITH (NOLOCK) ON pp.system_type_id = t.system_type_id AND t.system_type_id=t.user_type_id\r\n" +
"INNER JOIN sys.schemas s WITH (NOLOCK) ON t.schema_id = s.schema_id\r\n" +
"ORDER BY pf.name";
            }
            throw new NotSupportedException();
        }

        public override void Read(IDataReader rdr)
        {
            var partitionFunction = new SqlPartitionFunctionModel(new ObjectModelName(Context.NameConverter,null), V9());
            Read(partitionFunction, rdr);

            // When boundary_value_on_right is true the side is Right; when it is false the side is
            // Left.
            partitionFunction.RangeSide = rdr.GetBoolean(rdr.GetOrdinal("is_right_range")) ? PartitionSide.Right : PartitionSide.Left;

            // The parameter's data type is added as a reference, read from the type_name column.
            partitionFunction.AddReference(Cc(rdr, "type_name", false));
        }
    }

    internal class PartitionSchemeExtendedPropertiesDescribe : xi
    {
        public PartitionSchemeExtendedPropertiesDescribe()
            : base("Partition Scheme Extended Properties")
        {
        }

        public override string GetQuery(string prm)
        {
            // Class 20 rows are joined to sys.partition_schemes on data_space_id, so only
            // properties of partition schemes are returned, ordered by scheme name and property
            // name.
            return "SELECT\r\n" +
"  ps.name AS scheme_name,\r\n" +
"  p.name,\r\n" +
"  p.class,\r\n" +
"  p.value as property_value,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n" +
"  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\n" +
"FROM sys.extended_properties AS p WITH(NOLOCK)\r\n" +
"JOIN sys.partition_schemes AS ps WITH(NOLOCK) ON p.major_id = ps.data_space_id\r\n" +
"WHERE\r\n" +
"  p.class = 20\r\n" +
"ORDER BY\r\n" +
"  ps.name,\r\n" +
"  p.name";
        }

        public override void Read(IDataReader rdr)
        {
            SqlExtendedPropertyModel extendedProperty = bo(rdr);

            string nameScheme = rdr.GetString(rdr.GetOrdinal("scheme_name"));
            extendedProperty.Parent = Dj(nameScheme, DbObjectType.PartitionScheme);

            bb(extendedProperty);
        }
    }

    internal class PartitionSchemeFilegroupsDescribe : xi
    {
        IDescribeModelCollection _collection;
        /// <summary>
        /// Starts at zero and is carried across rows, passed by reference to each lookup.
        /// </summary>
        int _index;

        public PartitionSchemeFilegroupsDescribe()
            : base("Partition Scheme Filegroups")
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            // Read depends on this collection of partition scheme models, so BeforeFetch must run
            // first.
            _collection = Context.GetCollection(this, DbObjectType.PartitionScheme);
        }

        public override string GetQuery(string prm)
        {
            if (M5())
            {
                // Rows are ordered by scheme name and then destination_id, so each scheme's
                // filegroups are added in destination order.
                return @"SELECT
  ps.name,
  dataSpaces.name as filegroupName
FROM sys.partition_schemes schemas WITH (NOLOCK)
LEFT JOIN sys.destination_data_spaces data_spaces WITH (NOLOCK) ON data_spaces.partition_scheme_id = schemas.data_space_id
LEFT JOIN sys.data_spaces dataSpaces WITH (NOLOCK) ON dataSpaces.data_space_id=data_spaces.data_space_id
LEFT JOIN sys.partition_schemes AS ps WITH (NOLOCK) ON schemas.data_space_id = ps.data_space_id
ORDER BY schemas.name, data_spaces.destination_id";
            }
            throw new NotSupportedException();
        }

        public override void Read(IDataReader rdr)
        {
            string nameFunction = rdr.GetString(rdr.GetOrdinal("name")),
                filegroup = rdr.GetString(rdr.GetOrdinal("filegroupName"));

            // The scheme is looked up by name in the fetched collection, and a FileGroup reference
            // is then added to it.
            var partitionScheme = yV.cK(_collection, nameFunction, ref _index);
            partitionScheme.AddReference(Dj(filegroup, DbObjectType.FileGroup));
        }
    }

    internal class PartitionSchemesDescribe : DAs
    {
        public PartitionSchemesDescribe()
            : base("Partition Schemes")
        {
        }

        public override string GetQuery(string prm)
        {
            if (M5())
            {
                // The subquery yields one row for each distinct pair of scheme and destination
                // data-space type, and the INNER JOIN on it leaves out schemes with no
                // destinations. data_space_id is returned under the alias object_id.
                return @"SELECT
  schemas.name,
  schemas.is_default,
  schemas.data_space_id as object_id,
  functions.name as [functionName],
  schemaTypeQuery.destination_type
FROM sys.partition_schemes schemas WITH (NOLOCK)
LEFT JOIN sys.partition_functions functions WITH (NOLOCK) ON functions.function_id=schemas.function_id
INNER JOIN
(
  SELECT DISTINCT
    partit_schemas.data_space_id AS partit_schema_id,
    targetspaces.type AS destination_type
  FROM
    sys.partition_schemes partit_schemas WITH (NOLOCK)
    LEFT OUTER JOIN sys.destination_data_spaces dds WITH (NOLOCK)
      ON partit_schemas.data_space_id = dds.partition_scheme_id
    INNER JOIN sys.data_spaces targetspaces WITH (NOLOCK)
      ON targetspaces.data_space_id = dds.data_space_id
) AS schemaTypeQuery
on schemas.data_space_id = schemaTypeQuery.partit_schema_id
ORDER BY schemas.name";
            }

            throw new NotSupportedException();
        }

        public override void Read(IDataReader rdr)
        {
            var partitionScheme = new SqlPartitionSchemeModel(new ObjectModelName(Context.NameConverter,null), V9());
            string partitionFunction = rdr.GetString(rdr.GetOrdinal("functionName"));
            // The partition function is referenced with the role Source, and this happens before
            // Read(partitionScheme, rdr) is called.
            partitionScheme.AddReference(Dj(partitionFunction, DbObjectType.PartitionFunction, "Source"));

            Read(partitionScheme, rdr);
        }
    }
}
