/*
 * Shared state for the server readers working under one parent model. Each reader added through
 * AddReader gets this context, models read so far are gathered in Models, and one root model is
 * kept per type. GetCollection and GetRootModel combine this state with the parent's members and
 * its parent chain. NameConverter is resolved on first use from the container of the parent's
 * provider.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Repository.Describe;

namespace Devart.SytaTor.Repository
{
	public class ServerReaderContext : IServerReaderContext
	{
		private readonly List<IServerReader> readers = new List<IServerReader>();
		private readonly List<IDbObjectModel> models = new List<IDbObjectModel>();
		private readonly Dictionary<DbObjectType, IDbObjectModel> roots = new Dictionary<DbObjectType, IDbObjectModel>();
		private ISchemaObjectNameConverter nameConverter;

		public ServerReaderContext(IDbObjectModel parent, IServerInformation serverInfo, ModelLoadUpInfo info)
		{
			Parent = parent;
			ServerInfo = serverInfo;
			Info = info;
		}

		public IDbObjectModel Parent { get; private set; }

		public IServerInformation ServerInfo { get; private set; }

		public ModelLoadUpInfo Info { get; private set; }

		public IList<IServerReader> Readers
		{
			get { return readers; }
		}

		/// <summary>
		/// The models read so far; a reader may take models out again before the repository
		/// hangs them up.
		/// </summary>
		public IList<IDbObjectModel> Models
		{
			get { return models; }
		}

		public void AddReader(IServerReader reader)
		{
			// The context is set before the reader is listed, so the reader can use it from the
			// start.
			reader.Context = this;
			readers.Add(reader);
		}

		public void AddModel(IDbObjectModel model)
		{
			models.Add(model);
		}

		public ISchemaObjectNameConverter NameConverter
		{
			get
			{
				// Once resolved, the converter is cached. While Parent or its Location is null,
				// the getter returns null and tries again on the next call.
				if (nameConverter == null && Parent != null && Parent.Location != null)
				{
					nameConverter = ServiceManager.GetContainer(Parent.Location.Provider).Resolve<ISchemaObjectNameConverter>();
				}
				return nameConverter;
			}
		}

		public IDescribeModelCollection GetCollection(IServerReader reader, DbObjectType type)
		{
			// Models of the type read in this context come first, followed by the parent's
			// existing members of that type. The reader argument is not used.
			IEnumerable<IDbObjectModel> read = models.Where(m => m.Type == type);
			IList<IDbObjectModel> members;
			if (Parent != null && Parent.Members.TryGetValue(type, out members))
			{
				read = read.Concat(members);
			}
			return new DescribeModelCollection(read);
		}

		public bool IsDatabaseNameCaseSensitive
		{
			// Only a boxed true counts. A missing property, a string "True" or any other value
			// gives false.
			get { return ServerInfo != null && true.Equals(ServerInfo.GetProperty("IsDatabaseNameCaseSensitive")); }
		}

		public void SetRootModel(IDbObjectModel model)
		{
			// Each type keeps one root, and a later call replaces the earlier one.
			roots[model.Type] = model;
		}

		public IDbObjectModel GetRootModel(DbObjectType type)
		{
			IDbObjectModel root;
			if (roots.TryGetValue(type, out root))
			{
				return root;
			}
			// When no root was set, the walk starts at Parent itself and moves up through each
			// reference's Object. A reference without an Object ends the walk, and the result is
			// then null.
			IDbObjectModel model = Parent;
			while (model != null)
			{
				if (model.Type == type)
				{
					return model;
				}
				model = model.Parent != null ? model.Parent.Object : null;
			}
			return null;
		}

		public string GetDatabaseName()
		{
			// Parent must not be null. Each step takes the reference's own Parent, or else the
			// parent of the object it points to, and the first Database reference wins. For
			// example, an object whose schema reference has a database parent gives that
			// database's name.
			for (IDbObjectReference reference = Parent.Type == DbObjectType.Database ? null : Parent.Parent; ; reference = reference.Parent ?? (reference.Object != null ? reference.Object.Parent : null))
			{
				if (reference == null)
				{
					return Parent.Type == DbObjectType.Database ? Parent.Name : null;
				}
				if (reference.ObjectType == DbObjectType.Database)
				{
					return reference.Name;
				}
			}
		}
	}
}
