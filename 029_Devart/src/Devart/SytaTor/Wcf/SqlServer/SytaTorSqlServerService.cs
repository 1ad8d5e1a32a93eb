/*
 * Gives the COM-visible SQL Server service class its fixed connection settings: the named-pipe URL
 * of the service and the executable name. Both are constant strings returned to SytaTorService
 * through overrides.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Devart.Data;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Wcf;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;
using System.Security.Permissions;

using Constants = Devart.SytaTor.Constants;

namespace Devart.SytaTor.Wcf.SqlServer
{
    [Guid("30E566DC-94A3-46B1-A91F-615AEE9AD8E0")]
    [ComVisible(true)]
    public class SytaTorSqlServerService : SytaTorService
    {
        public SytaTorSqlServerService()
        {
        }

        protected override string ServiceUrl
        {
            // This address must equal the one passed in SqlServerWcfServiceModule, or the two ends
            // use different pipes.
            get { return "net.pipe://localhost/SytaTorSqlServerService"; }
        }

        protected override string ApplicationExeName
        {
            get { return "sytatorsql.exe"; }
        }
    }
}
