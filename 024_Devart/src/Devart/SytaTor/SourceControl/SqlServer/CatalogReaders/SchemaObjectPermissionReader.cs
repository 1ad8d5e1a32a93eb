/*
 * Reads permissions granted on whole schema-level objects. ReadTarget turns each row's target
 * columns into an object reference of the right kind and attaches the matching model, while Accept
 * turns away rows that carry a column name. The public constructor uses the name
 * SchemaObjectPermissions, and the protected one lets a subclass choose another name with the same
 * SchemaLevelObjects type.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the permissions granted on whole schema objects (tables, views, procedures, ...).
  /// </summary>
  internal class SchemaObjectPermissionReader : ObjectPermissionReader
  {
    public SchemaObjectPermissionReader()
      : this("SchemaObjectPermissions")
    {
    }

    protected SchemaObjectPermissionReader(string name)
      : base(name, DbObjectType.SchemaLevelObjects)
    {
    }

    public override string GetQuery(string database)
    {
      return Queries.SchemaLevelObjectsPermission;
    }

    protected override bool Accept(SqlPermissionModel model)
    {
      // Only grants without a column name pass, so column-level grants are left out.
      return model.ColumnName == null;
    }

    protected override IDbObjectReference ReadTarget(IDataReader reader)
    {
      string schema = reader.GetSafe<string>("target_schema");
      string name = reader.GetSafe<string>("target_name");
      // target_type is a type code mapped by ToObjectType, and an unknown code gives
      // SchemaLevelObjects. That same type is then used for both the reference and the model
      // lookup.
      DbObjectType type = ToObjectType(reader.GetSafe<string>("target_type"));
      IDbObjectReference target = this.CreateObjectReference(schema, name, type);
      target.Object = this.FindModel(type, schema, name);
      return target;
    }

    /// <summary>
    /// The kind of a sys.objects type code; a code of another kind gives SchemaLevelObjects.
    /// </summary>
    protected static DbObjectType ToObjectType(string code)
    {
      switch (SqlDbObjectUtils.GetType(code))
      {
        case "Table":
          return DbObjectType.Table;
        case "View":
          return DbObjectType.View;
        case "Procedure":
          return DbObjectType.Procedure;
        case "Function":
          return DbObjectType.Function;
        case "Synonym":
          return DbObjectType.Synonym;
        case "Sequence":
          return DbObjectType.Sequence;
        default:
          return DbObjectType.SchemaLevelObjects;
      }
    }
  }
}
