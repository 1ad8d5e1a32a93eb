using System.Collections.Specialized;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.FindInvalidObjects.Interfaces;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Makes the model of an object found from its name: an object below its database (a DDL
	/// trigger, say), of the kind its type names. A provider's creator adds the schema-bound kinds.
	/// </summary>
	public class DbObjectModelCreator : IDbObjectModelCreator
	{
		/// <summary>
		/// The provider's name converter.
		/// </summary>
		protected readonly ISchemaObjectNameConverter nameConverter;

		/// <summary>
		/// The location of the models made: the connection.
		/// </summary>
		protected readonly ILocation location;

		public DbObjectModelCreator(IDataConnectionSupport dataConnectionSupport)
		{
			nameConverter = ServiceManager.GetContainer(dataConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			location = new ServerLocation(dataConnectionSupport);
		}

		public virtual IDbObjectModel GetDbObjectModel(NameValueCollection nameParts, string type)
		{
			DbObjectModel model = new DbObjectModel(new ObjectModelName(nameConverter) { Name = nameParts["object"] ?? nameParts["name"] }, DbObjectType.FromString(type), location);
			string database = nameParts["database"];
			if (!string.IsNullOrEmpty(database))
			{
				model.Parent = new DbObjectReference
				{
					ObjectType = DbObjectType.Database,
					Object = new DatabaseModel(new ObjectModelName(nameConverter) { Name = database }, location)
				};
			}
			return model;
		}
	}
}
