using Devart.Shell;
using Devart.SytaTor.Controls;

namespace App.SqlCompare
{
	/// <summary>
	/// Chooses the repository revision of SQL Server object scripts of a comparison side.
	/// </summary>
	internal class SqlSourceControlDestinationControl : SourceControlDestinationControl
	{
		public SqlSourceControlDestinationControl(IIocContainer container)
			: base(container)
		{
		}
	}
}
