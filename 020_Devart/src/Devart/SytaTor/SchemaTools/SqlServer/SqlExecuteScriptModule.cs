// using Devart.Common;  (no type of it is used here, and no assembly of the build has it)
// using Devart.SytaTor.Shell.Contracts;  (no type of it is used here, and no assembly of the build has it)
// using Devart.SytaTor.Shell.Utils.Parameters;  (no type of it is used here, and no assembly of the build has it)
using Devart.Shell;
using System.Runtime.InteropServices;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// The Guid attribute and the Module id must stay identical; passing the SQL provider id binds
	/// script execution to SQL Server.
	/// </summary>
	[Guid("064D33F1-70B8-47A7-AD0E-824A45D068ED")]
	[Module("064D33F1-70B8-47A7-AD0E-824A45D068ED", false, Feature = "ExecuteScript")]
	class SqlExecuteScriptModule : ExecuteScriptModule
	{
		public SqlExecuteScriptModule()
			: base(Devart.SytaTor.Constants.SqlProviderId)
		{

		}
	}
}
