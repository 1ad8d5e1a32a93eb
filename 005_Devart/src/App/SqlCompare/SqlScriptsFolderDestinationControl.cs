using Devart.Shell;
using Devart.SytaTor.Controls;

namespace App.SqlCompare
{
	/// <summary>
	/// Chooses the folder of SQL Server object scripts of a comparison side.
	/// </summary>
	internal class SqlScriptsFolderDestinationControl : ScriptsFolderDestinationControl
	{
		public SqlScriptsFolderDestinationControl(IIocContainer container)
			: base(container)
		{
		}
	}
}
