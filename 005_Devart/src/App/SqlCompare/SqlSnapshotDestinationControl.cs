using Devart.Shell;
using Devart.SytaTor.Controls;

namespace App.SqlCompare
{
	/// <summary>
	/// Chooses the SQL Server snapshot file of a comparison side.
	/// </summary>
	internal class SqlSnapshotDestinationControl : SnapshotDestinationControl
	{
		public SqlSnapshotDestinationControl(IIocContainer container)
			: base(container)
		{
		}
	}
}
