using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A script as a source of objects.
	/// </summary>
	public interface IScriptSourceConnection : IDbObjectSourceConnection
	{
		string Script { get; }

		/// <summary>
		/// The script's own location; the objects found get locations within it.
		/// </summary>
		ScriptLocation Location { get; }

		/// <summary>
		/// The owners unqualified names in the script belong to, by kind (Database, Schema).
		/// </summary>
		IDictionary<DbObjectType, string> DefaultOwners { get; }
	}
}
