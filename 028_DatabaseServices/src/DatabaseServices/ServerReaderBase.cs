/*
 * Shared base for readers that run a per-database query and turn its rows into model objects.
 * Subclasses supply GetQuery and Read, and Context must be assigned before Location is read.
 */
using Devart.Shell;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace DatabaseServices
{
	internal abstract class ServerReaderBase : IServerReader
	{
		public abstract string GetQuery(string database);

		public abstract void Read(IDataReader reader);

		public IServerReaderContext Context { get; set; }

		public IList<string> DependsOn
		{
			get
			{
				// A fresh empty list is built on every call, so items a caller adds are lost.
				return new List<string>();
			}
		}

		public string Name { get; protected set; }

		public ILocation Location
		{
			get
			{
				return Context.Parent.Location;
			}
		}

		public ISchemaObjectNameConverter GetNameConverter()
		{
			if (nameConverter == null)
			{
				// Resolved once per instance from the SQL provider's container, then cached.
				nameConverter = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaObjectNameConverter>();
			}
			return nameConverter;
		}

        public virtual string Database
        {
            get { return null; }
        }

		public virtual int ExecutionCount
		{
			get
			{
				return executionCount;
			}
			set
			{
				executionCount = value;
			}
		}

		private ISchemaObjectNameConverter nameConverter;

		/// <summary>
		/// Defaults to a single run.
		/// </summary>
		private int executionCount = 1;

		public ServerReaderBase(string name)
		{
			this.Name = name;
		}

	    public virtual void AfterFetch()
		{
		}

		public virtual void BeforeFetch()
		{
		}
	}
}
