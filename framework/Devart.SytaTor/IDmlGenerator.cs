using System.Collections.Generic;

namespace Devart.SytaTor
{
	/// <summary>
	/// Writes the DML statements of a data synchronization, with the values as SQL literals.
	/// </summary>
	public interface IDmlGenerator
	{
		/// <summary>
		/// The options the statements are written under (a report's generator wraps its strings in
		/// quotes: WrapStringsWithQuates, as every literal here is).
		/// </summary>
		Devart.Shell.IOptionGroup Options { get; set; }

		string GetInsert(string quotedTable, IList<string> columns, object[] values);

		/// <summary>
		/// An UPDATE that sets the columns to the values in the row whose key columns hold the key
		/// values.
		/// </summary>
		string GetUpdate(string quotedTable, IList<string> columns, object[] values, IList<string> keyColumns, object[] keyValues);

		string GetDelete(string quotedTable, IList<string> keyColumns, object[] keyValues);
	}
}
