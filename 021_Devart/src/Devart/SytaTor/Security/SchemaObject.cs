using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// An object of a schema (Owner) that permissions can be granted on, as the object
	/// permissions page lists it.
	/// </summary>
	internal class SchemaObject : DbObject
	{
		private readonly string objectType;

		public SchemaObject(IIocContainer container, string name, string schema, string objectType, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, schema, connectionSupport, serverInformation)
		{
			this.objectType = objectType;
			IsNotCreated = false;
		}

		public override string ObjectType => objectType;

		public override string ToString()
		{
			return string.IsNullOrEmpty(Owner) ? Name : Owner + "." + Name;
		}
	}
}
