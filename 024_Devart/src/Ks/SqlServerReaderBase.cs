/*
 * Defines the shared base for readers that run a query against a server and turn each row into
 * database object models. A subclass supplies the query text through GetQuery and consumes rows in
 * Read. The host sets Context, calls BeforeFetch, runs the reader, and then calls AfterFetch.
 * During Read, AddModel registers each model with the context and also files it into a per-fetch
 * SortedList keyed by object type, which AfterFetch hands to the context. Helpers read typed
 * column values, build references parented to the current database for database-level types, and
 * scan collections for models by name, parent or path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.Shell;

using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
    abstract class SqlServerReaderBase: IServerReader
    {
        /// <summary>
        /// Names of readers this one depends on; stays null until AddDependency is first called.
        /// </summary>
        private List<String> dependsOn;

        /// <summary>
        /// Per-fetch grouping of models by type. BeforeFetch replaces it, so calling AddModel
        /// before BeforeFetch would hit a null list.
        /// </summary>
        private SortedList <DbObjectType, IDescribeModelCollection> collections;

        private string name;

        private IServerReaderContext context;
        public abstract string GetQuery(string p0);

        public abstract void Read(IDataReader p0);

        private int executionCount = 1;

        public SqlServerReaderBase(string name)
        {
            this.Name = name;
        }

        public string Name
        {
            get
            {
                return name;
            }
            private set
            {
                name = value;
            }
        }

        public IServerReaderContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }
        /// <summary>
        /// Unlike GetServerInfo, this dereferences Context without a null check, so Context and its
        /// Parent must be set first.
        /// </summary>
        protected ILocation GetLocation()
        {
            return Context.Parent.Location;
        }

        protected IPropertiesCache GetPropertiesCache()
        {
            return Context.PropertiesCache;
        }

        /// <summary>
        /// Returns null while Context has not been set.
        /// </summary>
        public IServerInformation GetServerInfo()
        {
            return Context?.ServerInfo;
        }
        /// <summary>
        /// Returns a copy as an array, so changes to the result don't reach the stored list.
        /// Returns an empty array rather than null when nothing was added.
        /// </summary>
        public IList <string> DependsOn
        {
            get
            {
                return dependsOn?.ToArray() ?? Array.Empty <String>();
            }
        }

        public virtual string Database
        {
            get
            {
                return null;
            }
        }

        public virtual int ExecutionCount
        {
            get
            {
                return this.executionCount;
            }

            set
            {
                this.executionCount = value;
            }
        }

        /// <summary>
        /// Duplicates are not checked, so adding the same name twice lists it twice.
        /// </summary>
        public void AddDependency(string readerName)
        {
            if (this.dependsOn == null)
            {
                this.dependsOn = new List <String>();
            }
            this.dependsOn.Add(readerName);
        }

        public virtual void BeforeFetch()
        {
            this.collections = new SortedList <DbObjectType, IDescribeModelCollection>();
        }

        public virtual void AfterFetch()
        {
            this.Context.AddCollection(this.collections);
        }

        /// <summary>
        /// The model is registered with the context first and then grouped. The key is the model's
        /// own type, OR-combined with extraType when one is given. Example: a model of type T added
        /// with extra flag X is filed under T|X, not under T.
        /// </summary>
        protected void AddModel(IDbObjectModel model, DbObjectType extraType = null)
        {
            this.Context.AddModel(model);
            DbObjectType type = model.Type;
            if (extraType != null)
            {
                type |= extraType;
            }
            IDescribeModelCollection collection = null;
            if (!this.collections.TryGetValue(type, out collection))
            {
                collection = new ListModelCollection();
                this.collections.Add(type, collection);
            }
            collection.Add(model);
        }

        protected IDbObjectReference CreateReference(string name, DbObjectType type, string description, ILocation location)
        {
            DbObjectReference reference = new DbObjectReference()
            {
                Description = description,
                Name = name,
                Location = location,
                Type = type
            };
            // Database-level types get a parent reference to the context's current database, built
            // with the reader's own location.
            if (DbObjectType.DatabaseLevelObjects.Contains(type))
            {
                reference.Parent = this.CreateLocalReference(Context.GetDatabaseName(), DbObjectType.Database);
            }
            return reference;
        }
        protected IDbObjectReference CreateLocalReference(string name, DbObjectType type, string description = null)
        {
            return this.CreateReference(name, type, description, this.GetLocation());
        }

        /// <summary>
        /// A null or empty column yields null instead of a reference.
        /// </summary>
        protected IDbObjectReference ReadReference(DbObjectType type, string description, IDataReader reader, string columnName)
        {
            string referenceName = GetValue <string>(reader, columnName, null);
            if (String.IsNullOrEmpty(referenceName))
            {
                return null;
            }
            return this.CreateLocalReference(referenceName, type, description);
        }

        protected IDbObjectReference AddReference(IDbObjectModel model, string name, DbObjectType type, string description)
        {
            if (model == null)
            {
                throw new BindServerModelsException();
            }
            // Uses the owning model's location, whereas CreateLocalReference uses the reader
            // context's location.
            IDbObjectReference reference = this.CreateReference(name, type, description, model.Location);
            model.AddReference(reference);
            return reference;
        }

        protected IDbObjectReference AddReadReference(IDbObjectModel model, DbObjectType type, string description, IDataReader reader, string columnName)
        {
            if (model == null)
            {
                throw new BindServerModelsException();
            }
            IDbObjectReference reference = this.ReadReference(type, description, reader, columnName);
            // The reference is attached only when the column held a name, but the null result is
            // still returned.
            if (reference != null)
            {
                model.AddReference(reference);
            }
            return reference;
        }
        /// <summary>
        /// A database null gives defaultValue. Any other value is converted with the invariant
        /// culture, and a Nullable target is converted through its underlying type, since
        /// Convert.ChangeType cannot target Nullable&lt;T&gt; directly. Example: a column holding 5
        /// read as int? is converted to int 5 and then unboxed as int?.
        /// </summary>
        protected static T GetValue <T>(IDataReader reader, string columnName, T defaultValue = default(T))
        {
            int ordinal = reader.GetOrdinal(columnName);
            if (reader.IsDBNull(ordinal))
            {
                return defaultValue;
            }
            object value = reader.GetValue(ordinal);
            Type targetType = typeof(T);
            Type underlyingType = Nullable.GetUnderlyingType(targetType);
            if (underlyingType != null)
            {
                targetType = underlyingType;
            }
            return (T)Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Linear scan from startIndex. On a match, startIndex is set to the match's own index, not
        /// past it, so a later search resumes there and can return the same model again. With no
        /// match, startIndex is unchanged and null is returned.
        /// </summary>
        protected static IDbObjectModel FindModel(IDescribeModelCollection collection, ref int startIndex, Predicate <IDbObjectModel> match)
        {
            for (int index = startIndex; index < collection.Count; index++)
            {
                IDbObjectModel model = collection.Get <IDbObjectModel>(index);
                if (match(model))
                {
                    startIndex = index;
                    return model;
                }
            }
            return null;
        }

        protected static IDbObjectModel FindModelByName(IDescribeModelCollection collection, string name, ref int startIndex)
        {
            return FindModel(collection, ref startIndex, model => model.Name == name);
        }

        protected static IDbObjectModel FindModelByParent(IDescribeModelCollection collection, string parentName, string name, ref int startIndex)
        {
            // Parent is dereferenced only after the name matches, because && short-circuits, so
            // models that match by name must have a non-null Parent.
            return FindModel(collection, ref startIndex, model => model.Name == name && model.Parent.Name == parentName);
        }

        protected static IDbObjectModel FindModelByPath(IDescribeModelCollection collection, string grandParentName, string parentName, string name, ref int startIndex)
        {
            // Likewise needs Parent and Parent.Parent to be non-null for models whose name and
            // parent name match.
            return FindModel(collection, ref startIndex, model => model.Name == name && model.Parent.Name == parentName && model.Parent.Parent.Name == grandParentName);
        }
    }
}
