/*
 * Reads the parameters of user functions. Each parameter is named by parameter_name and linked to
 * its function by function_name within schema_name. When IsAzureSynapse is true, the Synapse
 * Analytics template replaces the 2005 one, and the conditions are applied to either.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the parameters of the user functions.
  /// </summary>
  internal class FunctionParametersReader : CatalogObjectReader
  {
    public FunctionParametersReader()
      : base("FunctionParameters", DbObjectType.Parameter)
    {
      this.NameField = "parameter_name";
      this.SchemaField = "schema_name";
      this.ParentType = DbObjectType.Function;
      this.ParentField = "function_name";
    }

    public override string GetQuery(string database)
    {
      return this.ApplyConditions(this.IsAzureSynapse ? Queries.FunctionsParametersAzureSynapseAnalytics : Queries.FunctionsParameters2005);
    }
  }
}
