/*
 * Defines a COM-visible service variant whose overrides fix the named-pipe endpoint and executable
 * name for SQL Server.
 */
using System;
using System.Runtime.InteropServices;

using Devart.SytaTor.Wcf;

namespace Devart.SytaTor.Wcf.SqlServer
{
	[Guid("30E566DC-94A3-46B1-A91F-615AEE9AD8E0")]
	[ComVisible(true)]
	internal class SqlServerSytaTorService : SytaTorService
	{
		protected override string ServiceUrl
		{
			// WCF net.pipe addresses accept only same-machine callers.
			get { return "net.pipe://localhost/SytaTorSqlServerService"; }
		}

		protected override string ApplicationExeName
		{
			get { return "sytatorsql.exe"; }
		}
	}

}
