/*
 * Reads the check constraints of one owner kind, so there is one instance per kind; its reader
 * name is "CheckConstraints" followed by that kind's Name. Each row is linked to its owner by
 * parent_name.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the check constraints of the owner kind.
  /// </summary>
  internal class CheckConstraintReader : CatalogObjectReader
  {
    public CheckConstraintReader(DbObjectType ownerType)
      : base("CheckConstraints" + ownerType.Name, DbObjectType.CheckConstraint)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = ownerType;
      this.ParentField = "parent_name";
    }

    public override string GetQuery(string database)
    {
      // ApplyConditions runs on the template first, and string.Format then adds the type codes of
      // the parent kind.
      return string.Format(this.ApplyConditions(Queries.CheckConstraints), GetTypeCodes(this.ParentType));
    }
  }
}
