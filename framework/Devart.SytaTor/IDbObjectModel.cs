using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// The model of a database object: name and kind, its owner (Parent), its members by kind and
	/// the objects it refers to.
	/// </summary>
	public interface IDbObjectModel
	{
		string Name { get; set; }

		DbObjectType ObjectType { get; }

		/// <summary>
		/// The kind of the object (the same as ObjectType, under the name the readers use).
		/// </summary>
		DbObjectType Type { get; }

		/// <summary>
		/// The properties the readers store on the model, by property id.
		/// </summary>
		DbObjectProperties Properties { get; }

		/// <summary>
		/// The object's id in its repository.
		/// </summary>
		string UID { get; set; }

		string ParentUID { get; set; }

		string RootUID { get; set; }

		/// <summary>
		/// The owner: the schema of an object, the database of a schema, the server of a database.
		/// </summary>
		IDbObjectReference Parent { get; set; }

		ILocation Location { get; }

		/// <summary>
		/// The parts of the object's name by part name ("Database", "Schema", "Name").
		/// </summary>
		IDictionary<string, string> NameParts { get; }

		/// <summary>
		/// The objects the object owns, by kind.
		/// </summary>
		DbObjectMemberCollection Members { get; }

		/// <summary>
		/// The objects the object's code or keys refer to.
		/// </summary>
		IList<IDbObjectReference> References { get; }

		/// <summary>
		/// True for an object the server itself provides (a system schema, a fixed role, ...).
		/// </summary>
		bool IsSystem { get; set; }

		/// <summary>
		/// The name with the converter of the model's server.
		/// </summary>
		DbObjectModels.ObjectModelName ModelName { get; }
	}
}
