/*
 * Loads SQL Server permission and principal extended-property metadata into models.
 * ObjectPermissionInfo and DataTypePermissionInfo each query sys.database_permissions for one
 * permission class, let base.elW fill the shared permission fields, and then attach a schema
 * parent to the target reference. PrincipalExtendedPropertyInfo chooses between a catalog-view
 * query and a sysproperties query, and in Read matches each row's principal against user and role
 * collections. Those collections are loaded in BeforeFetch, so BeforeFetch must run before Read,
 * and a row whose principal is not found adds no model.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using System;

namespace vA
{
    internal class ObjectPermissionInfo : eAR
    {
        public ObjectPermissionInfo()
            : base("ObjectsPermissions", DbObjectType.SchemaLevelObjects, DbObjectType.Database)
        {
        }

        /// <summary>
        /// Return sql for get object data.
        /// </summary>
        /// <param name="serverVersion">Serverversoin</param>
        public override string GetQuery(string serverVersion)
        {
            // Class 1 covers objects and their columns. The column join uses minor_id, so a
            // permission on a whole object gives a null column_name, and the grantor join can
            // leave owner_name null. Rows come sorted by grantee name.
            return @"SELECT
  p.state,
  p.permission_name,
  s.name as target_schema,
  o.name as target_name,
  o.type as target_type,
  c.name as column_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WITH (NOLOCK) WHERE class = 1) AS p
INNER JOIN sys.database_principals sp WITH (NOLOCK) ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.objects o WITH (NOLOCK) ON o.object_id = p.major_id
INNER JOIN sys.schemas s WITH (NOLOCK) ON s.schema_id = o.schema_id
LEFT JOIN sys.columns c WITH (NOLOCK) ON c.object_id = p.major_id AND c.column_id = p.minor_id
LEFT JOIN sys.database_principals ssp WITH (NOLOCK) ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0 OR p.minor_id > 0
ORDER BY sp.name";
        }

        protected override void elW(IDataReader reader, SqlPermissionModel data)
        {
            // The base call runs first, so the shared permission fields are filled before Target
            // is refined below.
            base.elW(reader, data);
            var target = data.Target;
            target.Parent = GetSchemaObject(reader);
            // GetTargetColumn runs before the type mapping on the next lines. When a column is
            // found it sets the target type to TableSource, but a recognized target_type code then
            // overwrites that.
            data.TargetColumn = GetTargetColumn(target, reader);
            var type = xi.D1(reader.GetString(reader.GetOrdinal("target_type")), false);

            // An unrecognized type code leaves the target type as it was, which is TableSource for
            // column permissions or whatever the base set otherwise.
            if (type != DbObjectType.Unknown)
            {
                target.Type = type;
            }
        }

        /// <summary>
        /// Builds a schema reference from target_schema only, so the object is tied to its schema
        /// by name.
        /// </summary>
        private IDbObjectReference GetSchemaObject(IDataReader reader)
        {
            return new DbObjectReference
            {
                Name = reader.GetString(reader.GetOrdinal("target_schema")),
                Type = DbObjectType.Schema
            };
        }

        private IDbObjectReference GetTargetColumn(IDbObjectReference parentReference, IDataReader reader)
        {
            // A null or empty column name means the permission applies to the whole object, so
            // null is returned and the parent type is left unchanged.
            var columnName = reader.GetString(reader.GetOrdinal("column_name"));
            if (string.IsNullOrEmpty(columnName))
                return null;
            var columnReference = new DbObjectReference();
            columnReference.Name = columnName;
            columnReference.Type = DbObjectType.Column;
            columnReference.Parent = parentReference;

            // Convert column notation to target table.
            parentReference.Type = DbObjectType.TableSource;
            return columnReference;
        }
    }

    internal class DataTypePermissionInfo : eAR
    {
        public DataTypePermissionInfo()
            : base(Devart.SytaTor.DbObjectType.AllDataTypes)
        {
        }

        /// <summary>
        /// Return sql for get object data.
        /// </summary>
        /// <param name="serverVersion">Serverversoin</param>
        public override string GetQuery(string serverVersion)
        {
            // Class 6 rows are permissions on types, joined to sys.types by user_type_id.
            // SCHEMA_NAME supplies the type's schema.
            return @"SELECT
  p.state,
  p.permission_name,
  SCHEMA_NAME(t.schema_id) as schema_name,
  t.name as target_name,
  sp.name AS grantee,
  ssp.name AS owner_name
FROM (SELECT * FROM sys.database_permissions WITH (NOLOCK) WHERE class = 6) AS p
INNER JOIN sys.database_principals sp WITH (NOLOCK) ON sp.principal_id = p.grantee_principal_id
INNER JOIN sys.types t WITH (NOLOCK) ON t.user_type_id = p.major_id
LEFT JOIN sys.database_principals ssp WITH (NOLOCK) ON ssp.principal_id = p.grantor_principal_id
WHERE p.major_id > 0
ORDER BY sp.name";
        }

        protected override void elW(IDataReader reader, SqlPermissionModel data)
        {
            base.elW(reader, data);
            // Dj builds a reference from the schema name and the Schema type, which becomes the
            // parent of the type target.
            data.Target.Parent = Dj(
                                    reader.GetString(reader.GetOrdinal("schema_name")),
                                    Devart.SytaTor.DbObjectType.Schema);
        }
    }

    internal class PrincipalExtendedPropertyInfo : xi
    {
        /// <summary>
        /// Filled in BeforeFetch and searched in Read for principals whose type code counts as a
        /// user.
        /// </summary>
        private IDescribeModelCollection users;

        /// <summary>
        /// Kept across Read calls and passed by ref to yV.cK, which can move it between lookups in
        /// the users collection.
        /// </summary>
        private int userIndex;

        private IDescribeModelCollection roles;

        /// <summary>
        /// Same role for the roles collection as userIndex has for users.
        /// </summary>
        private int roleIndex;

        public PrincipalExtendedPropertyInfo()
            : base("Principal Extended Properties")
        {
        }

        private bool IsUserPrincipalType(string typeCode)
        {
            // Codes S, U, G, C and K count as users and are looked up in the user collection. Any
            // code not listed here or in IsRolePrincipalType yields no match.
            return typeCode == "S" || typeCode == "U" || typeCode == "G"
                   || typeCode == "C" || typeCode == "K";
        }

        private bool IsRolePrincipalType(string typeCode)
        {
            return typeCode == "A" || typeCode == "R";
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            users = Context.GetCollection((IServerReader)this, DbObjectType.User);
            roles = Context.GetCollection((IServerReader)this, DbObjectType.DatabaseRole);
        }

        /// <summary>
        /// Gets sql query for object data
        /// </summary>
        /// <param name="serverVersion">Server version.</param>
        /// <returns>Sql</returns>
        public override string GetQuery(string serverVersion)
        {
            // M5 selects the sys.extended_properties query, where class 4 means a database
            // principal. Otherwise dbo.sysproperties with type 2 is read, and the CASE turns
            // sysusers flags into the same letter codes.
            if (M5())
            {
                return @"SELECT
  dp.name AS principal_name,
  dp.type,
  p.class,
  p.name,
  p.value AS property_value,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM sys.extended_properties AS p WITH(NOLOCK)
JOIN sys.database_principals AS dp WITH(NOLOCK) ON p.major_id = dp.principal_id
WHERE p.class = 4 
ORDER BY dp.name, p.name";
            }
            else
            {
                return @"SELECT
  dp.name AS principal_name
 ,CASE
    WHEN dp.isntgroup = 1 THEN 'G'
    WHEN dp.isntuser = 1 THEN 'U'
    WHEN dp.issqluser = 1 THEN 'S'
    WHEN dp.issqlrole = 1 THEN 'R'
    WHEN dp.isapprole = 1 THEN 'A'
  END AS type
 ,p.type AS class
 ,p.name
 ,p.value AS property_value
 ,SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype
 ,SQL_VARIANT_PROPERTY(p.value, 'Precision') AS [precision]
 ,SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale
 ,SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation
 ,SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength
FROM dbo.sysproperties AS p WITH (NOLOCK)
INNER JOIN dbo.sysusers AS dp WITH (NOLOCK) ON p.smallid = dp.uid
WHERE p.type = 2
ORDER BY dp.name, p.name";
            }
        }

        /// <summary>
        /// Creates Database Object Model and initializes it from data reader.
        /// </summary>
        /// <param name="reader">Reader.</param>
        public override void Read(IDataReader reader)
        {
            // The property model is built before the principal lookup. It is simply dropped when
            // no principal matches.
            var extendedProperty = bo(reader);
            
            string principalName = reader.GetString(reader.GetOrdinal("principal_name"));
            // Trim strips padding from the fixed-width code, so a value like "S " still matches
            // the checks above.
            string typeCode = reader.GetString(reader.GetOrdinal("type")).Trim();
            
            IDbObjectModel thePrincipal = null;
            if (IsUserPrincipalType(typeCode))
            {
                thePrincipal = yV.cK(users, principalName, ref userIndex);
            }
            else if (IsRolePrincipalType(typeCode))
            {
                thePrincipal = yV.cK(roles, principalName, ref roleIndex);
            }

            if (thePrincipal != null)
            {
                // Copying RootUID and UID from the matched principal links the property to that
                // principal in the model tree.
                extendedProperty.RootUID = thePrincipal.RootUID;
                extendedProperty.ParentUID = thePrincipal.UID;
                extendedProperty.Parent = Dj(principalName, thePrincipal.Type);
                bb(extendedProperty);
            }
        }
    }
}
