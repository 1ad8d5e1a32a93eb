using Devart.Shell;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A database object known by its name and type only (a search result), with the object it
	/// belongs to, if any.
	/// </summary>
	public class FoundDbObject : DbObject
	{
		private readonly string objectType;
		private readonly string schemaName;
		private readonly IDbObject ownerObject;

		public FoundDbObject(IIocContainer container, IDataConnectionSupport connectionSupport, string database, string schemaName, string name, string objectType, IDbObject ownerObject)
			: base(container, name, database, connectionSupport, connectionSupport != null ? connectionSupport.ServerInformation : null)
		{
			this.objectType = objectType;
			this.schemaName = schemaName;
			this.ownerObject = ownerObject;
		}

		public override string ObjectType => objectType;

		/// <summary>
		/// The schema; the database is the Owner.
		/// </summary>
		public override string SchemaName => schemaName;

		public override IDbObject OwnerObject => ownerObject;
	}
}
