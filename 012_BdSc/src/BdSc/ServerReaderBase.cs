namespace BdSc
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.Repository;

    #endregion

    /// <summary>
    /// Base of the metadata readers of Find Invalid Objects: one query (GetQuery) whose rows Read
    /// turns into models, run once by the server mapper after the readers it depends on (AddDependency).
    /// </summary>
    internal abstract class ServerReaderBase : IServerReader
    {
        /// <summary>
        /// sys.objects type codes of the object kinds, as GetQuery lists them.
        /// </summary>
        private static readonly List<Tuple<DbObjectType, string>> typeCodes = new List<Tuple<DbObjectType, string>>
        {
            new Tuple<DbObjectType, string>(DbObjectType.Table, "U"),
            new Tuple<DbObjectType, string>(DbObjectType.View, "V"),
            new Tuple<DbObjectType, string>(DbObjectType.Procedure, "P"),
            new Tuple<DbObjectType, string>(DbObjectType.Function, "FN"),
            new Tuple<DbObjectType, string>(DbObjectType.Function, "IF"),
            new Tuple<DbObjectType, string>(DbObjectType.Function, "TF"),
            new Tuple<DbObjectType, string>(DbObjectType.Trigger, "TR"),
            new Tuple<DbObjectType, string>(DbObjectType.Synonym, "SN"),
        };

        private readonly string name;
        private readonly List<string> dependsOn = new List<string>();

        protected ServerReaderBase(string name)
        {
            this.name = name;
            ExecutionCount = 1;
        }

        public string Name
        {
            get { return name; }
        }

        public IServerReaderContext Context { get; set; }

        public IList<string> DependsOn
        {
            get { return dependsOn; }
        }

        /// <summary>
        /// Null: the query runs in the database the context reads.
        /// </summary>
        public virtual string Database
        {
            get { return null; }
        }

        public int ExecutionCount { get; set; }

        /// <summary>
        /// Makes this reader run after the named one.
        /// </summary>
        public void AddDependency(string readerName)
        {
            if (!dependsOn.Contains(readerName))
            {
                dependsOn.Add(readerName);
            }
        }

        public abstract string GetQuery(string Source);

        public virtual void BeforeFetch()
        {
        }

        public abstract void Read(IDataReader reader);

        public virtual void AfterFetch()
        {
        }

        /// <summary>
        /// The location of the models read: the server the context reads.
        /// </summary>
        protected ILocation GetLocation()
        {
            IDbObjectModel root = Context.GetRootModel(DbObjectType.Server) ?? Context.Parent;
            return root != null ? root.Location : null;
        }

        /// <summary>
        /// The context, which also tells how the server compares database names.
        /// </summary>
        protected IServerReaderContext GetContext()
        {
            return Context;
        }

        /// <summary>
        /// A reference to an owner by name: a schema of the database read, or a database.
        /// </summary>
        protected IDbObjectReference CreateOwnerReference(string objectName, DbObjectType objectType, DbObjectReferenceType referenceType)
        {
            DbObjectReference reference = new DbObjectReference
            {
                Name = objectName,
                ObjectType = objectType,
                ReferenceType = referenceType
            };
            if (objectType == DbObjectType.Schema)
            {
                IDbObjectModel database = Context.GetRootModel(DbObjectType.Database);
                if (database != null)
                {
                    reference.Parent = new DbObjectReference { Name = database.Name, ObjectType = DbObjectType.Database, Object = database };
                }
            }
            return reference;
        }

        /// <summary>
        /// A reference to an object of a schema of the database read.
        /// </summary>
        protected IDbObjectReference CreateSchemaObjectReference(string schemaName, string objectName, DbObjectType objectType, DbObjectReferenceType referenceType)
        {
            return new DbObjectReference
            {
                Name = objectName,
                ObjectType = objectType,
                ReferenceType = referenceType,
                Parent = CreateOwnerReference(schemaName, DbObjectType.Schema, DbObjectReferenceType.Default)
            };
        }

        /// <summary>
        /// Hands a model read to the context, which hangs it below its owner.
        /// </summary>
        protected void AddModel(IDbObjectModel model, DbObjectType objectType)
        {
            Context.AddModel(model);
        }

        /// <summary>
        /// The type codes of the kinds, quoted and separated by commas, e.g. 'U','V'.
        /// </summary>
        internal static string GetTypeCodeList(DbObjectType objectTypes)
        {
            return string.Join(",", typeCodes.Where(t => objectTypes.Contains(t.Item1)).Select(t => "'" + t.Item2 + "'"));
        }

        /// <summary>
        /// The kind of a type code; null for an unknown code unless throwOnUnknown.
        /// </summary>
        internal static DbObjectType GetObjectType(string code, bool throwOnUnknown)
        {
            Tuple<DbObjectType, string> found = typeCodes.FirstOrDefault(t => string.Equals(t.Item2, (code ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (found == null && throwOnUnknown)
            {
                throw new ArgumentException("Unknown object type code: " + code, "code");
            }
            return found != null ? found.Item1 : null;
        }
    }
}
