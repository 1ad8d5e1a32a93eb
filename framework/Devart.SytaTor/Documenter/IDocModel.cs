using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A node of the documentation tree: a root, a server, a database, a collection or an object,
	/// with its properties (the property table) and members (the sections of its page).
	/// </summary>
	public interface IDocModel
	{
		/// <summary>
		/// The kind of the node, e.g. "Root", "Server", "Database", "Table".
		/// </summary>
		string ObjectType { get; }

		string Name { get; }

		/// <summary>
		/// The caption shown for the node.
		/// </summary>
		string DisplayName { get; }

		/// <summary>
		/// The unique id of the documented object.
		/// </summary>
		string Id { get; }

		IDocModel Owner { get; }

		/// <summary>
		/// The values shown in the property table.
		/// </summary>
		PropertyCollection Properties { get; }

		/// <summary>
		/// The values shown as sections of their own.
		/// </summary>
		IEnumerable<IProperty> Members { get; }

		/// <summary>
		/// The member of that name, or null.
		/// </summary>
		IProperty GetMember(string name);

		/// <summary>
		/// The property of that name, or null.
		/// </summary>
		IProperty GetProperty(string name);

		/// <summary>
		/// The value of the property of that name, or the default value when there is none.
		/// </summary>
		T GetPropertyValue<T>(string name);

		/// <summary>
		/// The value of the member of that name, or the default value when there is none.
		/// </summary>
		T GetMemberValue<T>(string name);
	}
}
