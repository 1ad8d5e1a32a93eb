/*
 * Loads extended properties attached to individual columns of user-defined table types and links
 * each one to an already loaded column model. BeforeFetch must run first, because it fetches the
 * column collection that every Read searches. Each row supplies schema, type and column names,
 * which are resolved against that collection. Rows whose column cannot be found are dropped.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
namespace Devart.SytaTor.Repository
{
  internal class TableTypeExtendedPropertiesCommand : SqlCommandBase
  {
    /// <summary>
    /// Column models of table types, fetched once per fetch in BeforeFetch; Read depends on it
    /// being set.
    /// </summary>
    private IDescribeModelCollection _tableTypeColumns;
    /// <summary>
    /// Passed by ref to FindTableTypeColumn on every row, so its value persists from one Read call
    /// to the next.
    /// </summary>
    private int _currentColumnIndex;
    public TableTypeExtendedPropertiesCommand()
: base("Table Type Column Extended Properties")    {
    }
    public override void BeforeFetch()
    {
      base.BeforeFetch();
      this._tableTypeColumns = this.Context.GetCollection((IServerReader) this, DbObjectType.UserTableType | DbObjectType.Column);
    }
    /// <summary>
    /// The filter p.class = 8 with a positive minor_id, joined to sys.columns on column_id, keeps
    /// only column-level properties. Rows are ordered by schema, type, column id and property name,
    /// so all properties of one column arrive together.
    /// </summary>
    public override string GetQuery(string serverVersion) => "SELECT\r\n  SCHEMA_NAME(o.schema_id) AS schema_name,\r\n  o.name AS object_name,\r\n  c.name AS column_name,\r\n  p.name,\r\n  p.class,\r\n  p.value AS property_value,\r\n  SQL_VARIANT_PROPERTY(p.value, 'BaseType') AS basetype,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Precision') AS precision,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Scale') AS scale,\r\n  SQL_VARIANT_PROPERTY(p.value, 'Collation') AS collation,\r\n  SQL_VARIANT_PROPERTY(p.value, 'MaxLength') AS maxlength\r\nFROM sys.extended_properties AS p WITH(NOLOCK)\r\nJOIN sys.table_types AS o WITH(NOLOCK) ON p.major_id = o.user_type_id\r\nJOIN sys.columns AS c WITH(NOLOCK) ON o.type_table_object_id = c.object_id AND p.minor_id = c.column_id\r\nWHERE p.class = 8 AND p.minor_id > 0 \r\nORDER BY\r\n  schema_name,\r\n  o.name,\r\n  p.minor_id,\r\n  p.name";
    public override void Read(IDataReader reader)
    {
      SqlExtendedPropertyModel eModel = this.FillExtendedProperty(reader);
      string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      string objectName = reader.GetString(reader.GetOrdinal("object_name"));
      string columnName = reader.GetString(reader.GetOrdinal("column_name"));
      // A null result means the column is not among the loaded models, and the property is
      // skipped.
      IDbObjectModel tableTypeColumn = SqlConverterV2.FindTableTypeColumn(this._tableTypeColumns, schemaName, objectName, columnName, ref this._currentColumnIndex);
      if (tableTypeColumn == null)
        return;
      // The property takes its root from the column's root and uses the column's UID as its
      // parent.
      eModel.RootUID = tableTypeColumn.RootUID;
      eModel.ParentUID = tableTypeColumn.UID;
      eModel.Parent = this.FindParent(schemaName, objectName, columnName, DbObjectType.UserTableType, DbObjectType.Column);
      this.AddDescribeModel(eModel, null);
    }
  }

}
