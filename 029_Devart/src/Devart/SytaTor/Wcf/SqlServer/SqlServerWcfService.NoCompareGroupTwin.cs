/*
 * Fills in the SQL Server details for the shared WCF service base: three identifying GUIDs, a
 * mapping between integer type codes and SqlParameter types, and a compile step.
 */
using System;
using System.Data;

using Devart.Data.SqlServer;
using Devart.SytaTor;

namespace Devart.SytaTor.Wcf.SqlServer
{
  public class SqlServerWcfService : SytaTorWcfService
  {
    private static SqlServerWcfService _instance;

    /// <summary>
    /// Creates one shared instance on first read and reuses it afterwards; the public constructor
    /// still allows separate instances.
    /// </summary>
    public static SqlServerWcfService Instance
    {
      get 
      {
        if (_instance == null)
            _instance = new SqlServerWcfService();
        return _instance;
      }
    }

    public SqlServerWcfService()
        : base()
    {
    }

    protected override Guid DebuggerId
    {
      get { return Constants.SqlServerDebugger; }
    }

    protected override Guid ProviderId
    {
      get { return Constants.SqlProviderId; }
    }

    protected override Guid EditorFactoryId
    {
      get { return DocumentFactories.SqlServerCommonDocumentIdGuid; }
    }

    protected override IDataParameter CreateCommandParameter(string name, int type, ParameterDirection dir, object val)
    {
      SqlParameter result = new SqlParameter();
      result.ParameterName = name;
      // The integer is cast straight to SqlType, so it should be a code that GetParameterType
      // produced.
      result.SqlType = (SqlType)type;
      result.Direction = dir;
      result.Value = val;
      return result;
    }

    protected override int GetParameterType(IDbDataParameter parameter)
    {
      // Parameters from other providers use the base mapping.
      if (parameter is SqlParameter)
          return (int)((SqlParameter)parameter).SqlType;
      return base.GetParameterType(parameter);
    }

    protected override void Compile(IDbObject dbObject, bool debug)
    {
    }
  }
}
