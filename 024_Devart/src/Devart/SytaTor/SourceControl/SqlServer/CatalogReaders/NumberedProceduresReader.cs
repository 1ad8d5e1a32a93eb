/*
 * Reads each numbered body of a procedure as a Procedure object under its parent Procedure.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the numbered bodies of the procedures.
  /// </summary>
  internal class NumberedProceduresReader : CatalogObjectReader
  {
    public NumberedProceduresReader()
      : base("NumberedProcedures", DbObjectType.Procedure)
    {
      // procedure_number is the name field, so bodies of one procedure differ only by number, for
      // example 1 and 2.
      this.NameField = "procedure_number";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Procedure;
      this.ParentField = "procedure_name";
    }

    public override string GetQuery(string database)
    {
      // The Azure text is chosen when IsAzureSqlDB returns true; either text then goes through
      // ApplyConditions.
      return this.ApplyConditions(this.IsAzureSqlDB() ? Queries.ProcedureNumberedDefinitionAzure : Queries.ProcedureNumberedDefinition2005);
    }
  }
}
