/*
 * Base class for readers that load SQL Server catalog rows into object models. A subclass supplies
 * the query through GetQuery and parses rows in Read. BeforeFetch starts a fresh map of
 * collections keyed by object type, AddModel files each model into that map and into the shared
 * context, and AfterFetch hands the loaded-type mask and the collections to the context. Helpers
 * build object references, read typed column values with null defaults, and search collections
 * forward from a remembered position, logging any miss. Context must be set before any member that
 * reads it is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Common;

namespace SqlServerSourceControl
{
	internal abstract class SqlServerReaderBase : IServerReader, ICategorizedErrorHandler
	{
		public SqlServerReaderBase(string name)
		{
			this.Name = name;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			private set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// AfterFetch reports this to the context as the set of loaded types; the base reader
		/// claims none.
		/// </summary>
		public virtual BitSet LoadUpMask
		{
			get
			{
				return Devart.SytaTor.DeclarationRepository.DeclarationType.None;
			}
		}

		public IServerReaderContext Context
		{
			get
			{
				return this.context;
			}
			set
			{
				this.context = value;
			}
		}

		protected ILocation ParentLocation
		{
			get
			{
				return this.Context.Parent.Location;
			}
		}

		protected IPropertiesCache PropertiesCache
		{
			get
			{
				return this.Context.PropertiesCache;
			}
		}

		public IServerInformation ServerInfo
		{
			get
			{
				return this.Context?.ServerInfo;
			}
		}

		public IList<string> DependsOn
		{
			get
			{
				// Returns a fresh array, so callers cannot change the dependency list through it.
				// With no dependencies the result is empty, not null.
				return this.dependencies?.ToArray() ?? Array.Empty<string>();
			}
		}

		public virtual string Database
		{
			get
			{
				return this.Context?.GetDatabaseName();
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

		public abstract string GetQuery(string parentType);

		public void AddDependency(string dependentTypeName)
		{
			if (this.dependencies == null)
			{
				this.dependencies = new List<string>();
			}
			this.dependencies.Add(dependentTypeName);
		}

		public abstract void Read(IDataReader reader);

		public virtual void BeforeFetch()
		{
			// Must run before AddModel, which fails on a null map. Each fetch replaces the map, so
			// models from an earlier fetch are not passed to the context a second time.
			this.collections = new SortedList<DbObjectType, IDescribeModelCollection>();
		}

		public virtual void AfterFetch()
		{
			this.Context.AddLoadedTypes(this.LoadUpMask);
			this.Context.AddCollection(this.collections);
		}

		/// <summary>
		/// Every error is forwarded to ServiceManager and reported as handled by returning true.
		/// </summary>
		public bool ProcessException(Exception e, ErrorCategory errorCategory)
		{
			ServiceManager.HandleException(this, e);
			return true;
		}

		protected void AddModel(IDbObjectModel dbObjectModel, DbObjectType parentType = null)
		{
			this.Context.AddModel(dbObjectModel);
			DbObjectType type = dbObjectModel.Type;
			if (parentType != null)
			{
				// The key merges the parent type into the model's own type, so the same model type
				// added under different parent types goes into separate collections.
				type |= parentType;
			}
			IDescribeModelCollection describeModelCollection;
			if (!this.collections.TryGetValue(type, out describeModelCollection))
			{
				describeModelCollection = new ListModelCollection();
				this.collections.Add(type, describeModelCollection);
			}
			describeModelCollection.Add(dbObjectModel);
		}

		protected IDbObjectReference CreateReference(string name, DbObjectType objType, DbObjectReferenceType type, ILocation location)
		{
			DbObjectReference dbObjectReference = new DbObjectReference
			{
				ReferenceType = type,
				Name = name,
				Location = location,
				ObjectType = objType
			};
			// Database-level objects get a parent reference to the context's database, placed at
			// the context parent location.
			if (DbObjectType.DatabaseLevelObjects.Contains(objType))
			{
				dbObjectReference.Parent = this.CreateParentReference(this.Context.GetDatabaseName(), DbObjectType.Database, default(DbObjectReferenceType));
			}
			return dbObjectReference;
		}

		protected IDbObjectReference CreateParentReference(string name, DbObjectType type, DbObjectReferenceType typeKind = default(DbObjectReferenceType))
		{
			return this.CreateReference(name, type, typeKind, this.ParentLocation);
		}

		protected IDbObjectReference ReadReference(DbObjectType objType, DbObjectReferenceType referenceType, IDataReader reader, string fieldName)
		{
			// A NULL or empty column value yields no reference, and null is returned.
			string text = SqlServerReaderBase.GetValue<string>(reader, fieldName, null);
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}
			return this.CreateParentReference(text, objType, referenceType);
		}

		protected IDbObjectReference AddReference(IDbObjectModel objectModel, string name, DbObjectType objectType, DbObjectReferenceType referenceType)
		{
			if (objectModel == null)
			{
				// A null model is rejected with BindServerModelsException before any reference is
				// built.
				throw new BindServerModelsException();
			}
			IDbObjectReference dbObjectReference = this.CreateReference(name, objectType, referenceType, objectModel.Location);
			objectModel.AddReference(dbObjectReference);
			return dbObjectReference;
		}

		protected IDbObjectReference AddReadReference(IDbObjectModel objectModel, DbObjectType objType, DbObjectReferenceType referenceType, IDataReader reader, string fieldName)
		{
			if (objectModel == null)
			{
				throw new BindServerModelsException();
			}
			IDbObjectReference dbObjectReference = this.ReadReference(objType, referenceType, reader, fieldName);
			if (dbObjectReference != null)
			{
				// When the column is empty, the null result is returned but nothing is added to
				// the model.
				objectModel.AddReference(dbObjectReference);
			}
			return dbObjectReference;
		}

		/// <summary>
		/// DBNull gives defaultValue. Otherwise the value goes through Convert.ChangeType with the
		/// invariant culture, and a Nullable target is converted to its underlying type, so
		/// GetValue&lt;int?&gt; on a smallint 5 returns 5. A value with no such conversion throws.
		/// </summary>
		protected static T GetValue<T>(IDataReader reader, string fieldName, T defaultValue = default(T))
		{
			int ordinal = reader.GetOrdinal(fieldName);
			if (reader.IsDBNull(ordinal))
			{
				return defaultValue;
			}
			object value = reader.GetValue(ordinal);
			Type type = typeof(T);
			Type underlyingType = Nullable.GetUnderlyingType(type);
			if (underlyingType != null)
			{
				type = underlyingType;
			}
			return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		protected static IDbObjectModel FindModel(IDescribeModelCollection collection, string parentSchema, string parentName, string name, ref int previousParent, Predicate<IDbObjectModel> predicateMatchKeys)
		{
			IDbObjectModel dbObjectModel = null;
			try
			{
				// The scan starts at previousParent and, on a hit, stores the match index there,
				// so the next lookup resumes from that point; this suits rows read in the same
				// order as the collection. With models A, B, C and previousParent 0, finding B
				// sets it to 1, and a later search for A misses.
				for (int i = previousParent; i < collection.Count; i++)
				{
					IDbObjectModel dbObjectModel2 = collection.Get(i);
					if (predicateMatchKeys(dbObjectModel2))
					{
						previousParent = i;
						dbObjectModel = dbObjectModel2;
						break;
					}
				}
				return dbObjectModel;
			}
			finally
			{
				// Runs on a miss and also when the predicate throws, since the result is still
				// null in both cases. A miss is only logged, and null is returned.
				if (dbObjectModel == null)
				{
					SqlServerReaderBase.ReportMissingKey(collection, parentSchema, parentName, name, previousParent);
				}
			}
		}

		protected static IDbObjectModel FindModelByName(IDescribeModelCollection collection, string name, ref int previousParent)
		{
			return SqlServerReaderBase.FindModelByName(collection, name, false, ref previousParent);
		}

		protected static IDbObjectModel FindModelByName(IDescribeModelCollection collection, string name, bool ignoreCase, ref int previousParent)
		{
			return SqlServerReaderBase.FindModel(collection, null, null, name, ref previousParent, delegate (IDbObjectModel model)
			{
				Argument.VerifyNotNull<IDbObjectModel>(model, "model");
				// Names are compared ordinally, ignoring case only when ignoreCase is true; a null
				// model in the collection throws.
				return string.Equals(model.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
			});
		}

		protected static IDbObjectModel FindModelByParent(IDescribeModelCollection collection, string parentName, string name, ref int previousParent)
		{
			// A model with a null Parent throws instead of being skipped.
			return SqlServerReaderBase.FindModel(collection, null, parentName, name, ref previousParent, (IDbObjectModel model) => Argument.VerifyNotNull<IDbObjectModel>(model, "model").Name == name && Argument.VerifyNotNull<IDbObjectReference>(model.Parent, "Parent").Name == parentName);
		}

		protected static IDbObjectModel FindModelByDatabase(IDescribeModelCollection collection, string databaseName, string parentSchema, string parentName, ref int previousParent)
		{
			// Matches on the model name, its schema parent's name and that schema's database
			// parent's name; the names passed to FindModel only shape the miss report.
			return SqlServerReaderBase.FindModel(collection, databaseName, parentSchema, parentName, ref previousParent, (IDbObjectModel model) => model.Name == parentName && model.Parent.Name == parentSchema && model.Parent.Parent.Name == databaseName);
		}

		private static void ReportMissingKey(IDescribeModelCollection collection, string parentSchema, string parentName, string name, int previousParent)
		{
			// Only traces the miss and throws nothing. It shows the UID of the model at
			// previousParent when that index is in range.
			Tracer.WriteException(new KeyNotFoundException(string.Format("key: {0}.{1}, schema:{2} collection.Count: {3}, previous parent {4}", new object[]
			{
				parentName,
				name,
				parentSchema,
				(collection != null) ? new int?(collection.Count) : null,
				(collection != null && previousParent < collection.Count) ? (object)collection.Get(previousParent)?.UID : null
			})));
		}

		private string name;

		private List<string> dependencies;

		private SortedList<DbObjectType, IDescribeModelCollection> collections;

		/// <summary>
		/// Starts at 1 unless changed through ExecutionCount.
		/// </summary>
		private int executionCount = 1;

		private IServerReaderContext context;
	}
}
