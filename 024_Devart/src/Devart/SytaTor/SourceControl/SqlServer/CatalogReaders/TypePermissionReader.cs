/*
 * Reads permissions granted on user types. ReadTarget builds a DataType reference from schema_name
 * and target_name and attaches the model found for it.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the permissions granted on user types.
  /// </summary>
  internal class TypePermissionReader : ObjectPermissionReader
  {
    public TypePermissionReader()
      : base("TypePermissions", DbObjectType.DataType)
    {
    }

    public override string GetQuery(string database)
    {
      return Queries.TypesPermission;
    }

    /// <summary>
    /// Unlike the schema object reader, every target here is DataType, so no type column is read.
    /// No Accept override is given.
    /// </summary>
    protected override IDbObjectReference ReadTarget(IDataReader reader)
    {
      string schema = reader.GetSafe<string>("schema_name");
      string name = reader.GetSafe<string>("target_name");
      IDbObjectReference target = this.CreateObjectReference(schema, name, DbObjectType.DataType);
      target.Object = this.FindModel(DbObjectType.DataType, schema, name);
      return target;
    }
  }
}
