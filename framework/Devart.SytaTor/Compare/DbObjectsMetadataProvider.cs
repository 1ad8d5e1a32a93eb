using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A side of a comparison made of objects in memory (objects loaded from a database or read
	/// from scripts).
	/// </summary>
	public class DbObjectsMetadataProvider : IDbObjectsMetadataProvider, ISchemaObjectSource
	{
		private readonly List<IDbObject> objects;

		public DbObjectsMetadataProvider(IEnumerable<IDbObject> objects, IServerInformation serverInformation, StorageTypes type)
		{
			this.objects = objects != null ? objects.ToList() : new List<IDbObject>();
			ServerInformation = serverInformation;
			Type = type;
		}

		public StorageTypes Type { get; private set; }

		public IServerInformation ServerInformation { get; private set; }

		public string Name
		{
			get { return Type.ToString(); }
		}

		public void Close()
		{
		}

		public IList<IDbObject> Objects
		{
			get { return objects; }
		}

		public IList<SchemaObject> GetObjects()
		{
			return objects.Select(DbObjectScripter.ToSchemaObject).ToList();
		}
	}
}
