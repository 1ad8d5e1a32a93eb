using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// The statements that turn the keys of tables off before their data is loaded and on
	/// again afterwards.
	/// </summary>
	internal interface IEnableKeyRoutine
	{
		/// <summary>
		/// Per table, the statements that stop (enable false) or start checking its foreign keys.
		/// With a connection support the statements are also run on it; errorMessage is a
		/// message about the tables (format item {0}: the table's name), or null.
		/// </summary>
		IDictionary<IDbTable, IList<string>> EnableForeignKeys(IDataConnectionSupport connectionSupport, IList<IDbTable> tables, bool enable, IOptionGroup options, IServerInformation serverInformation, out string errorMessage);

		/// <summary>
		/// Per table that has primary or unique keys, the statements that drop (enable false) or
		/// create them again; the columns given for a table limit it to the keys on them (none:
		/// every key).
		/// </summary>
		IDictionary<IDbTable, IList<string>> EnableKeys(IDictionary<IDbTable, IList<IDbColumn>> tables, bool enable, ISchemaComparisonOptions options);
	}
}
