/*
 * Reads the parameters of numbered procedure bodies as Parameter objects, each under its Procedure
 * parent, with schema_name and procedure_name as its schema and parent fields.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the parameters of the numbered bodies of the procedures.
  /// </summary>
  internal class NumberedProcedureParametersReader : CatalogObjectReader
  {
    public NumberedProcedureParametersReader()
      : base("NumberedProcedureParameters", DbObjectType.Parameter)
    {
      this.NameField = "name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Procedure;
      this.ParentField = "procedure_name";
    }

    public override string GetQuery(string database)
    {
      // The two inner joins keep only parameters whose object_id is both a numbered procedure and
      // a row in sys.procedures. Ordering by procedure_number keeps each body's parameters
      // together, although procedure_number is not one of the key fields.
      return "SELECT SCHEMA_NAME(p.schema_id) AS schema_name, p.name AS procedure_name, n.procedure_number, npm.name FROM sys.numbered_procedures AS n INNER JOIN sys.numbered_procedure_parameters AS npm ON n.object_id = npm.object_id INNER JOIN sys.procedures AS p ON n.object_id = p.object_id ORDER BY schema_name, procedure_name, n.procedure_number";
    }
  }
}
