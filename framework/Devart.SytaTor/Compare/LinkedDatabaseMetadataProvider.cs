using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A linked database as a side of a comparison: its connection (a synchronization runs its
	/// script there) and the objects loaded from it.
	/// </summary>
	public class LinkedDatabaseMetadataProvider : DatabaseMetadataProvider, IDbObjectsMetadataProvider, ISchemaObjectSource
	{
		private readonly List<IDbObject> objects;

		public LinkedDatabaseMetadataProvider(IDataConnectionSupport connectionSupport, string database, IEnumerable<IDbObject> objects)
			: base(connectionSupport)
		{
			SchemaName = database;
			this.objects = objects != null ? objects.ToList() : new List<IDbObject>();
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
