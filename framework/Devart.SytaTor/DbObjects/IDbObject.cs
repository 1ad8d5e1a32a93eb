using System;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A database object as the editors and the comparison service see it: its name, the owner
	/// that holds it (for a database principal the database, for a schema object the schema) and
	/// the connection it was read from.
	/// </summary>
	public interface IDbObject : IConnectionProvider
	{
		string Name { get; set; }

		/// <summary>
		/// The name of the object holding this one (a database principal: its database).
		/// </summary>
		string Owner { get; }

		/// <summary>
		/// The schema of a schema object.
		/// </summary>
		string SchemaName { get; }

		/// <summary>
		/// The name qualified by the schema ("schema.name"); the bare name without a schema.
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// The kind of the object ("Login", "User", "DatabaseRole", "ApplicationRole", "Schema",
		/// "ServerRole", ...).
		/// </summary>
		string ObjectType { get; }

		/// <summary>
		/// True for an object the server itself defines.
		/// </summary>
		bool IsSystem { get; }

		IServerInformation ServerInformation { get; }

		/// <summary>
		/// The object holding this one (a column's table), or null.
		/// </summary>
		IDbObject OwnerObject { get; }

		/// <summary>
		/// The script that turns original (the object as it is in the database, or null when it is
		/// not created) into this object.
		/// </summary>
		string GetAlterText(IDbObject original);

		/// <summary>
		/// A copy of the object; owner, when given, becomes the copy's owner.
		/// </summary>
		IDbObject CloneTo(string owner);
	}
}
