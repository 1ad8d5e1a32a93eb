using System.Collections.Generic;

namespace DbSearch.DataSearch
{
  /// <summary>
  /// Receives the columns of a table a data search scans: its key columns and its searchable
  /// columns.
  /// </summary>
  internal delegate void TableColumnsFoundHandler(string table, IEnumerable<string> keyColumns, IEnumerable<string> columns);
}
