/*
 * Holds the script text and its location for the script mapper, along with a default-owner map
 * keyed by object type. Callers fill that map before mapping, and a null script is stored as an
 * empty string.
 */
using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A script text as a source of objects.
	/// </summary>
	public class ScriptSourceConnection : IScriptSourceConnection
	{
		/// <summary>
		/// ScriptObjectMapper reads only the Database and Schema entries of this map.
		/// </summary>
		private readonly Dictionary<DbObjectType, string> defaultOwners = new Dictionary<DbObjectType, string>();

		public ScriptSourceConnection(string script, ScriptLocation location)
		{
			Script = script ?? string.Empty;
			Location = location;
		}

		public string Script { get; private set; }

		public ScriptLocation Location { get; private set; }

		public IDictionary<DbObjectType, string> DefaultOwners
		{
			get { return defaultOwners; }
		}

		public IDbObjectModel InitialServer { get; set; }
	}
}
