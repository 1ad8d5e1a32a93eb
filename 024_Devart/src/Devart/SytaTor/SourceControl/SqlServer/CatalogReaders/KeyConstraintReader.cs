using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the primary and unique keys of the owner kind.
  /// </summary>
  internal class KeyConstraintReader : CatalogObjectReader
  {
    private readonly string keyQuery;

    public KeyConstraintReader(DbObjectType ownerType)
      : base("KeyConstraints" + ownerType.Name, DbObjectType.UniqueKey)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_name";
      // Table-valued functions keep their keys in the function index query.
      this.keyQuery = ownerType == DbObjectType.TableValuedFunction ? Queries.FunctionIndexConstraints2005 : Queries.IndexesConstraints;
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.keyQuery);
    }
  }
}
