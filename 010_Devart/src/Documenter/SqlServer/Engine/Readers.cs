using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;
using Devart.SytaTor;
using System;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using System.Collections.Generic;

namespace Documenter.SqlServer.Engine
{
    /// <summary>
    /// Extended properties of message types
    /// </summary>
    internal class MessageTypeExtendedPropertyReader : ExtendedPropertyReader
    {
        public MessageTypeExtendedPropertyReader()
            : base(DbObjectType.MessageType, @"SELECT
  p.class,
  p.name,
  mt.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  mt.message_type_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.service_message_types AS mt
  ON p.major_id = mt.message_type_id
WHERE
  p.class = 15 AND
  p.minor_id = 0
ORDER BY
  object_id,
  p.name")
        {
        }
    }

    /// <summary>
    /// Extended properties of contracts
    /// </summary>
    internal class ContractExtendedPropertyReader : ExtendedPropertyReader
    {
        public ContractExtendedPropertyReader()
            : base(DbObjectType.Contract, @"
SELECT
  p.class,
  p.name,
  sc.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  sc.service_contract_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.service_contracts AS sc
  ON p.major_id = sc.service_contract_id
WHERE
  p.class = 16 AND
  p.minor_id = 0
ORDER BY
  sc.service_contract_id,
  p.name")
        {
        }
    }

    /// <summary>
    /// Extended properties of queues
    /// </summary>
    internal class QueueExtendedPropertyReader : ExtendedPropertyReader
    {
        public QueueExtendedPropertyReader()
            : base(DbObjectType.Queue, @"SELECT
  p.class,
  p.name,
  s.name as schema_name,
  q.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  q.object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.service_queues AS q
  ON p.major_id = q.object_id
INNER JOIN sys.schemas AS s
  ON s.schema_id = q.schema_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  object_id IS NOT NULL
ORDER BY
  q.object_id,
  p.name")
        {
        }

        protected override void Read(IDataReader reader, SqlExtendedPropertyModel property)
        {
            base.Read(reader, property);
            ((DbObjectModel)property).Parent.Parent = CreateReference(reader.GetString(reader.GetOrdinal("schema_name")), DbObjectType.Schema);
        }
    }

    /// <summary>
    /// Extended properties of services
    /// </summary>
    internal class ServiceExtendedPropertyReader : ExtendedPropertyReader
    {
        public ServiceExtendedPropertyReader()
            : base(DbObjectType.Service, @"SELECT
  p.class,
  p.name,
  s.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  s.service_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.services AS s
  ON p.major_id = s.service_id
WHERE
  p.class = 17 AND
  p.minor_id = 0
ORDER BY
  s.service_id,
  p.name")
        {
        }
    }

    /// <summary>
    /// Extended properties of routes
    /// </summary>
    internal class RouteExtendedPropertyReader : ExtendedPropertyReader
    {
        public RouteExtendedPropertyReader()
            : base(DbObjectType.Route, @"SELECT
  p.class,
  p.name,
  r.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  r.route_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN sys.routes AS r
  ON p.major_id = r.route_id
WHERE
  p.class = 19 AND
  p.minor_id = 0
ORDER BY
  r.route_id,
  p.name")
        {
        }
    }

    /// <summary>
    /// Extended properties of remote service bindings
    /// </summary>
    internal class RemoteServiceBindingExtendedPropertyReader : ExtendedPropertyReader
    {
        public RemoteServiceBindingExtendedPropertyReader()
            : base(DbObjectType.RemoteServiceBinding, @"SELECT
  p.class,
  p.name,
  rsb.name as parent,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  rsb.remote_service_binding_id as object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.remote_service_bindings AS rsb
  ON p.major_id = rsb.remote_service_binding_id
WHERE
  p.class = 18 AND
  p.minor_id = 0
ORDER BY
  object_id,
  p.name")
        {
        }
    }

    /// <summary>
    /// Event notifications
    /// </summary>
    internal class EventNotificationExtendedPropertyReader : ExtendedPropertyReader
    {
        /// <summary>
        /// Event notifications
        /// </summary>
        public EventNotificationExtendedPropertyReader()
            : base(DbObjectType.EventNotification, @"SELECT
  en.parent_id,
  p.class,
  en.name as parent,
  SCHEMA_NAME(q.schema_id) as schema_name,
  q.name as queue_name,
  p.name,
  p.value as property_value,
  case when SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'numeric' OR SQL_VARIANT_PROPERTY(p.value, 'BaseType') = 'decimal' then CAST(p.value AS nvarchar(42)) else null end as string_value,
  en.object_id,
  p.minor_id,
  SQL_VARIANT_PROPERTY(p.value, 'BaseType') as basetype,
  SQL_VARIANT_PROPERTY(p.value, 'Precision') as [precision],
  SQL_VARIANT_PROPERTY(p.value, 'Scale') as scale,
  SQL_VARIANT_PROPERTY(p.value, 'Collation') as collation,
  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') as maxlength,
  CASE WHEN SQL_VARIANT_PROPERTY(p.value, 'Collation') IS NULL THEN NULL ELSE DATABASEPROPERTYEX(DB_NAME(), 'Collation') END as dbcollation
FROM
  sys.extended_properties AS p
LEFT JOIN
  sys.event_notifications AS en
  ON p.major_id = en.object_id
LEFT JOIN
  sys.service_queues AS q
  ON en.parent_id = q.object_id
WHERE
  p.class = 1 AND
  p.minor_id = 0 AND
  en.object_id > 0
ORDER BY
  en.parent_id,
  en.name,
  p.name")
        {
        }

        protected override void Read(IDataReader reader, SqlExtendedPropertyModel property)
        {
            base.Read(reader, property);
            string queueName = reader.GetString(reader.GetOrdinal("queue_name"));
            if (!string.IsNullOrEmpty(queueName))
            {
                string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                ((DbObjectModel)property).Parent.Parent = CreateReference(schemaName, queueName, DbObjectType.Queue);
            }
        }
    }

    /// <summary>
    /// Contracts used by services
    /// </summary>
    internal class ServiceContractsReader : ServerObjectReader
    {
        public ServiceContractsReader()
            : base("Service Contracts")
        {
        }

        /// <summary>
        /// Gets fetching query
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            return @"SELECT
  ss.name AS service_name,
  c.name AS contract_name
FROM
  sys.service_contract_usages AS scu
INNER JOIN sys.service_contracts as c
  ON scu.service_contract_id = c.service_contract_id
LEFT JOIN sys.services AS ss
  ON ss.service_id = scu.service_id
WHERE
  scu.service_id > 65535
ORDER BY
  scu.service_id";
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _services = Context.GetCollection(this, DbObjectType.Service);
        }

        private IDescribeModelCollection _services = null;
        private int _servicesPos = 0;

        /// <summary>
        /// Adds the contract reference to its service
        /// </summary>
        /// <param name="reader">The data reader</param>
        public override void Read(IDataReader reader)
        {
            IDbObjectModel obj = ReaderUtils.NameLookup(_services, reader.GetString(reader.GetOrdinal("service_name")), ref _servicesPos);

            obj.AddReference(CreateReference(
                reader.GetString(reader.GetOrdinal("contract_name")),
                DbObjectType.Contract,
                DbObjectReferenceType.Member | DbObjectReferenceType.Strong
            ));
        }
    }

    /// <summary>
    /// Services fetching
    /// </summary>
    internal class ServicesReader : OwnedObjectReader
    {
        public ServicesReader()
            : base("Services")
        {
        }

        /// <summary>
        /// Gets fetching query
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            return @"SELECT
  s.service_id,
  s.name,
  p.name AS owner,
  q.name AS queue_name,
  sc.name AS queue_schema
FROM
  sys.services AS s
LEFT JOIN sys.database_principals AS p
  ON p.principal_id = s.principal_id
LEFT JOIN sys.service_queues AS q
  ON q.object_id = s.service_queue_id
LEFT JOIN sys.schemas as sc
  ON q.schema_id = sc.schema_id
WHERE
  s.service_id > 65535
ORDER BY
  s.service_id";
        }

        /// <summary>
        /// Reads a service and its queue reference
        /// </summary>
        /// <param name="reader">The data reader</param>
        public override void Read(IDataReader reader)
        {
            SqlServiceModel m = new SqlServiceModel(new ObjectModelName(Context.NameConverter), GetExistingOrCreate());
            ((DbObjectModel)m).AddReference(CreateReference(
                reader.GetString(reader.GetOrdinal("queue_schema")),
                reader.GetString(reader.GetOrdinal("queue_name")),
                DbObjectType.Queue,
                DbObjectReferenceType.Strong
            ));
            Read(m, reader);
        }
    }

    /// <summary>
    /// Signature fetching
    /// </summary>
    internal class SignaturesReader : ServerObjectReader
    {
        public SignaturesReader()
            : base("Signatures")
        {
        }

        /// <summary>
        /// Gets fetching query
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            return @"SELECT
  cp.crypt_type,
  COALESCE(o.name, a.name) AS object_name,
  CASE WHEN o.name IS NOT NULL THEN s.name ELSE NULL END AS schema_name,
  COALESCE(o.type, 'ASM') AS type,
  CASE WHEN c.name IS NOT NULL THEN c.name ELSE ask.name END AS crypto_name,
  CAST(CASE WHEN (CASE WHEN c.name IS NOT NULL THEN c.pvt_key_encryption_type ELSE ask.pvt_key_encryption_type END) = 'PW' THEN 1 ELSE 0 END AS bit) AS password_specified
FROM
  sys.crypt_properties AS cp
LEFT JOIN sys.objects AS o
  ON o.object_id = cp.major_id
LEFT OUTER JOIN sys.assemblies a
  ON a.assembly_id = cp.major_id
LEFT JOIN sys.schemas AS s
  ON o.schema_id = s.schema_id
LEFT JOIN sys.asymmetric_keys AS ask
  ON (cp.crypt_type = 'SPVA' OR cp.crypt_type = 'CPVA') AND (ask.thumbprint = cp.thumbprint)
LEFT JOIN sys.certificates AS c
  ON (cp.crypt_type = 'SPVC' OR cp.crypt_type = 'CPVC') AND (c.thumbprint = cp.thumbprint)
ORDER BY schema_name, object_name";
        }

        /// <summary>
        /// Reads a signature.
        /// </summary>
        /// <param name="reader">The data reader.</param>
        public override void Read(IDataReader reader)
        {
            SqlSignatureModel signatureModel = new SqlSignatureModel(new ObjectModelName(Context.NameConverter), GetExistingOrCreate());

            // The object being signed, either a module or an assembly.
            DbObjectType type = DetermineObjectType(reader.GetString(reader.GetOrdinal("type")));
            // The type of the securable. One of:
            // 1. SPVA (An asymmetric key)
            // 2. SPVC (A certificate)
            // 3. CPVA (An asymmetric key with counter signature)
            // 4. CPVC (A certificate with counter signature)
            string crypt_type = reader.GetString(reader.GetOrdinal("crypt_type"));
            DbObjectType cryptoType = GetTargetType(crypt_type);

            bool password_specified = reader.GetBoolean(reader.GetOrdinal("password_specified"));
            string object_name = reader.GetString(reader.GetOrdinal("object_name"));

            IDbObjectReference objectReference, cryptoReference;

            if (type == DbObjectType.Assembly)
            {
                objectReference = CreateReference(object_name, type, DbObjectReferenceType.Dependency);
            }
            else
            {
                string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
                objectReference = CreateReference(schemaName, object_name, type, DbObjectReferenceType.Dependency);
            }

            ((DbObjectModel)signatureModel).AddReference(objectReference);

            cryptoReference = CreateReference(reader.GetString(reader.GetOrdinal("crypto_name")), cryptoType);

            ((DbObjectModel)signatureModel).AddReference(cryptoReference);

            signatureModel.Encryptor = cryptoReference;
            signatureModel.Specification = password_specified ? CryptoSpec.Password : CryptoSpec.ImplicitProtection;
            signatureModel.IsCounter = crypt_type.StartsWith("C");

            AddModel(signatureModel, null);
        }

        /// <summary>
        /// Returns the DbObjectType of the signing key based on the specified crypt type string.
        /// </summary>
        /// <param name="type">crypt type string to convert</param>
        /// <returns>DbObjectType of the signing key</returns>
        private DbObjectType GetTargetType(string type)
        {
            if (type == "SPVA" || type == "CPVA")
            {
                return DbObjectType.AsymmetricKey;
            }

            return DbObjectType.Certificate;
        }

        /// <summary>
        /// Returns the DbObjectType based on the specified object type string.
        /// </summary>
        /// <param name="type">object type string to convert</param>
        /// <returns>DbObjectType of the signed object</returns>
        private DbObjectType DetermineObjectType(string type)
        {
            switch (type.Trim().ToUpper())
            {
                case "ASM":
                    return DbObjectType.Assembly;
                case "FN":
                    return DbObjectType.Function;
                case "TF":
                    return DbObjectType.TableValuedFunction;
                case "AG":
                    return DbObjectType.Aggregate;
                case "P":
                    return DbObjectType.Procedure;
                case "U":
                    return DbObjectType.Table;
                case "TR":
                    return DbObjectType.Trigger;
                default:
                    return DbObjectType.Unknown;
            }
        }
    }
    
    /// <summary>
    /// Spatial index properties fetching
    /// </summary>
    internal class SpatialIndexPropertiesReader : ServerObjectReader
    {
        private readonly DbObjectType _type;

        /// <summary>
        /// Spatial index properties fetching
        /// </summary>
        /// <param name="type">Index parent type</param>
        public SpatialIndexPropertiesReader(DbObjectType type)
            : base("Spatial Index Properties")
        {
            _type = type;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _statisticModels = Context.GetCollection(this, _type | DbObjectType.Index);
        }

        /// <summary>
        /// Gets fetching query
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            return @"SELECT
    s.name AS schema_name
  , t.name AS parent_name
  , si.name
  , si.tessellation_scheme
  , CAST(COALESCE(sit.bounding_box_xmax,0) AS float(53)) AS boundingbox_xmax
  , CAST(COALESCE(sit.bounding_box_xmin,0) AS float(53)) AS boundingbox_xmin
  , CAST(COALESCE(sit.bounding_box_ymax,0) AS float(53)) AS boundingbox_ymax
  , CAST(COALESCE(sit.bounding_box_ymin,0) AS float(53)) AS boundingbox_ymin
  , sit.level_1_grid_desc AS grid_level1
  , sit.level_2_grid_desc AS grid_level2
  , sit.level_3_grid_desc AS grid_level3
  , sit.level_4_grid_desc AS grid_level4
  , sit.cells_per_object
FROM sys.spatial_indexes AS si
JOIN sys.spatial_index_tessellations AS sit ON si.object_id = sit.object_id AND si.index_id = sit.index_id
JOIN sys.tables AS t ON si.object_id = t.object_id
JOIN sys.schemas s ON t.schema_id = s.schema_id
ORDER BY
  schema_name, parent_name, si.name";
        }

        private IDescribeModelCollection _statisticModels = null;
        private int _statisticModelsPos = 0;

        /// <summary>
        /// Reads the tessellation settings of a spatial index.
        /// </summary>
        /// <param name="reader">The data reader</param>
        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string parentName = reader.GetString(reader.GetOrdinal("parent_name"));
            string indexName = reader.GetString(reader.GetOrdinal("name"));

            SqlSpatialIndexModel indexModel = ReaderUtils.NameLookup(_statisticModels, schemaName, parentName, indexName, ref _statisticModelsPos) as SqlSpatialIndexModel;
            if (indexModel != null)
            {
                indexModel.TesselationScheme = reader.GetString(reader.GetOrdinal("tessellation_scheme"));
                indexModel.XMax = ReaderUtils.GetValue<double>(reader, "boundingbox_xmax", 0d);
                indexModel.XMin = ReaderUtils.GetValue<double>(reader, "boundingbox_xmin", 0d);
                indexModel.YMax = ReaderUtils.GetValue<double>(reader, "boundingbox_ymax", 0d);
                indexModel.YMin = ReaderUtils.GetValue<double>(reader, "boundingbox_ymin", 0d);
                string level1 = reader.GetString(reader.GetOrdinal("grid_level1"));
                if (string.IsNullOrEmpty(level1))
                {
                    indexModel.TesselationGrid = null;
                }
                else
                {
                    if (indexModel.TesselationGrid == null)
                    {
                        indexModel.TesselationGrid = new Dictionary<string, string>(4);
                    }
                    indexModel.TesselationGrid["LEVEL_1"] = level1;
                    indexModel.TesselationGrid["LEVEL_2"] = reader.GetString(reader.GetOrdinal("grid_level2"));
                    indexModel.TesselationGrid["LEVEL_3"] = reader.GetString(reader.GetOrdinal("grid_level3"));
                    indexModel.TesselationGrid["LEVEL_4"] = reader.GetString(reader.GetOrdinal("grid_level4"));
                }
                indexModel.CellsPerObject = reader.GetInt32(reader.GetOrdinal("cells_per_object"));
            }
        }
    }

    /// <summary>
    /// Database level objects that have an owner.
    /// </summary>
    internal abstract class OwnedObjectReader : DatabaseChildReader
    {
        /// <param name="name">name of collection to fetch</param>
        public OwnedObjectReader(string name) : base(name)
        {
        }

        /// <summary>
        /// Reads the object and its owner.
        /// </summary>
        /// <param name="model">model to fill</param>
        /// <param name="reader">data reader</param>
        protected override void Read(IDbObjectModel model, IDataReader reader)
        {
            base.Read(model, reader);
            if (SupportsCatalogViews())
                ((ISqlAuthorizableModel)model).Owner = CreateReference(reader.GetString(reader.GetOrdinal("owner")), DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole);
        }
    }

    /// <summary>
    /// Objects whose parent is the database.
    /// </summary>
    internal abstract class DatabaseChildReader : ServerObjectReader
    {
        /// <param name="name">name of collection to fetch</param>
        public DatabaseChildReader(string name) : base(name)
        {
        }

        protected IDbObjectModel databaseModel;
        public override void BeforeFetch()
        {
            base.BeforeFetch();
            this.databaseModel = Context.GetRootModel(DbObjectType.Database);
        }

        /// <summary>
        /// Attaches the model to the database and adds it.
        /// </summary>
        /// <param name="model">model to add</param>
        /// <param name="cls">optional object type</param>
        protected void AddDatabaseChild(IDbObjectModel model, DbObjectType cls = null)
        {
            model.Parent = CreateReference(databaseModel.Name, DbObjectType.Database);

            model.RootUID = model.ParentUID = databaseModel.UID;

            AddModel(model, cls);
        }

        /// <summary>
        /// Reads the object name and adds the model.
        /// </summary>
        /// <param name="model">model to fill</param>
        /// <param name="reader">data reader</param>
        protected virtual void Read(IDbObjectModel model, IDataReader reader)
        {
            model.Name = reader.GetString(reader.GetOrdinal("name"));
            AddDatabaseChild(model, null);
        }
    }

    /// <summary>
    /// File groups fetching
    /// </summary>
    internal class FileGroupsReader : DatabaseChildReader
    {
        public FileGroupsReader()
            : base("File Groups")
        {
        }

        /// <summary>
        /// Gets fetching query
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            if (this.IsAzureSynapse)
            {
                throw new NotSupportedException();
            }

            if (!SupportsCatalogViews())
            {
                return @"SELECT
  groupname AS name,
  'FG' AS type,
   CAST(status & 0x10 as BIT) is_default
FROM
  sysfilegroups";
            }

            return @"SELECT
  name, type, is_default
FROM
  sys.filegroups";
        }

        /// <summary>
        /// Reads a file group.
        /// </summary>
        /// <param name="reader">The data reader</param>
        public override void Read(IDataReader reader)
        {
            this.Read(new SqlDbFileGroupModel(new ObjectModelName(Context.NameConverter), GetExistingOrCreate())
            {
                IsDefault = reader.GetBoolean(reader.GetOrdinal("is_default")),
                FileGroupType = GetFileGroupType(reader.GetString(reader.GetOrdinal("type")))
            }, reader);
        }

        /// <summary>
        /// Converts the file group type code.
        /// </summary>
        /// <param name="fileGroupType">type code</param>
        /// <returns>file group type</returns>
        private SqlDbFileGroupType GetFileGroupType(string fileGroupType)
        {
            if (fileGroupType == "FD")
                return SqlDbFileGroupType.FileStreamDataFileGroup;

            if (fileGroupType == "FG")
                return SqlDbFileGroupType.DataFileGroup;

            return SqlDbFileGroupType.MemoryOptimizedDataFileGroup;
        }
    }

    /// <summary>
    /// Statistics Columns fetching
    /// </summary>
    internal class StatisticColumnsReader : ServerObjectReader
    {
        private readonly DbObjectType _type;

        /// <summary>
        /// Statistics Columns fetching
        /// </summary>
        /// <param name="type">Statistic parent type</param>
        public StatisticColumnsReader(DbObjectType type)
            : base("Statistics Columns of " + type)
        {
            _type = type;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _statisticModels = Context.GetCollection(this, _type | DbObjectType.Statistic);
        }

        /// <summary>
        /// Fetch query string
        /// </summary>
        /// <param name="schemaObject">optional</param>
        /// <returns>Query string</returns>
        public override string GetQuery(string schemaObject = null)
        {
            string query =
                @"SELECT
    USER_NAME(o.uid) AS schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name column_name
FROM
  dbo.sysobjects AS o
INNER JOIN
  dbo.sysindexes AS s
  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)
INNER JOIN
  dbo.sysindexkeys AS ik
  ON ik.indid = CAST(s.indid AS int) AND ik.id = s.id
INNER JOIN
  dbo.syscolumns AS c
  ON c.id = ik.id and c.colid = ik.colid
WHERE OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND RTRIM(o.type) = {0}
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  c.colid";

            if (SupportsCatalogViews())
            {
                query = this.ReplaceWildcards(
                    @"SELECT
    schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name AS column_name
FROM (
  SELECT 
      object_id
    , name
    , SCHEMA_NAME(schema_id) AS schema_name
  FROM sys.objects o
  WHERE is_ms_shipped = 0
#if(is_backup)#
    AND RTRIM(type) = {0}
#else#
    AND type = {0}
#endif#
  ) o
JOIN sys.stats s ON s.object_id = o.object_id
JOIN sys.stats_columns sc ON sc.stats_id = s.stats_id AND sc.object_id = s.object_id
JOIN sys.columns c ON o.object_id = c.object_id AND c.column_id = sc.column_id
WHERE
  s.auto_created = 0
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  sc.stats_column_id", new KeyValuePair<string, object>[] { ReplaceParams() });
            }

            return string.Format(query, ServerObjectReader.GetObjectTypeCode(_type));
        }

        private IDescribeModelCollection _statisticModels = null;
        private int _statisticModelsPos = 0;

        /// <summary>
        /// Adds the column to its statistic.
        /// </summary>
        /// <param name="reader">The data reader</param>
        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string parentName = reader.GetString(reader.GetOrdinal("object_name"));
            string statisticName = reader.GetString(reader.GetOrdinal("statistic_name"));
            string column_name = reader.GetString(reader.GetOrdinal("column_name"));

            IDbObjectModel keyModel = ReaderUtils.NameLookup(_statisticModels, schemaName, parentName, statisticName, ref _statisticModelsPos);

            if (keyModel != null)
                IncludeDependency(keyModel, column_name, DbObjectType.Column, DbObjectReferenceType.Key);
        }
    }
}
