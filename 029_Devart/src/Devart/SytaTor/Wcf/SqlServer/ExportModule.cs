/*
 * Exposes the SQL Server WCF service module to the shell. GetExports returns only the module type,
 * and that module passes its base class the service type and a local named-pipe address. No
 * instances are built here; only types are handed out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.Wcf;
using Devart.Shell;
using Devart.Shell.Integration;
using Devart.Shell.Integration.Interfaces;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

using Constants = Devart.SytaTor.Constants;

namespace Devart.SytaTor.Wcf.SqlServer
{
    public class ExportModule : IExportModule
    {
        #region IExportModule Members

        public IEnumerable<Type> GetExports()
        {
            // Each call returns a new one-element array, so callers get a fresh sequence.
            return new[] { typeof(SqlServerWcfServiceModule) };
        }

        #endregion
    }

    /// <summary>
    /// Both attributes carry the same GUID, so the module id and the COM id are one value.
    /// </summary>
    [Module("487A346D-3D41-4DF0-A863-9BF065C4E81B", true)]
    [Guid("487A346D-3D41-4DF0-A863-9BF065C4E81B")]
    internal class SqlServerWcfServiceModule : WcfServiceModule
    {
        /// <summary>
        /// The address must match SytaTorSqlServerService.ServiceUrl so that both sides use the
        /// same local named pipe.
        /// </summary>
        public SqlServerWcfServiceModule()
            : base(typeof(SqlServerWcfService), "net.pipe://localhost/SytaTorSqlServerService")
        {
        }
    }
}
