/*
 * Reads key constraints of user table types as UniqueKey objects keyed by name under a
 * UserTableType parent, with schema_name and parent_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the key constraints of the user table types.
  /// </summary>
  internal class TableTypeKeyConstraintsReader : CatalogObjectReader
  {
    public TableTypeKeyConstraintsReader()
      : base("TableTypeKeyConstraints", DbObjectType.UniqueKey)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.UserTableType;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      // This reader shares Queries.TableTypeIndexConstraints with the index reader; the two differ
      // only in reader name and object type.
      return this.ApplyConditions(Queries.TableTypeIndexConstraints);
    }
  }
}
