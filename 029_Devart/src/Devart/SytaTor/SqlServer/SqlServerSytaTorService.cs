/*
 * Gives the SQL Server variant of the service a local named-pipe address and an executable name,
 * and exposes it to COM under a fixed GUID.
 */
using System;
using System.Runtime.InteropServices;

using Devart.SytaTor.Wcf;

namespace Devart.SytaTor.SqlServer
{
  [ComVisible(true)]
  [Guid("30E566DC-94A3-46B1-A91F-615AEE9AD8E0")]
  public class SqlServerSytaTorService : SytaTorService
  {
    protected override string ServiceUrl
    {
      get { return "net.pipe://localhost/SytaTorSqlServerService"; }
    }

    protected override string ApplicationExeName
    {
      get { return "sytatorsql.exe"; }
    }
  }
}
