/*
 * Reads extended properties of procedures, keyed by name under a Procedure parent, with
 * schema_name and object_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the extended properties of the procedures.
  /// </summary>
  internal class ProcedureExtendedPropertiesReader : CatalogObjectReader
  {
    public ProcedureExtendedPropertiesReader()
      : base("ProcedureExtendedProperties", DbObjectType.ExtendedProperty)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Procedure;
      this.ParentField = "object_name";
    }

    public override string GetQuery(string database)
    {
      // GetTypeCodes fills the placeholder of the shared object template with the procedure codes.
      // The table, view, synonym and type readers use the same template with their own ParentType.
      return string.Format(Queries.ExtendedPropertiesForObject2005, GetTypeCodes(this.ParentType));
    }
  }
}
