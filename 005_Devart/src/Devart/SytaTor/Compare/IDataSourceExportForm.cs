using System.Windows.Forms;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The dialog that makes a snapshot or a scripts folder of a database.
	/// </summary>
	public interface IDataSourceExportForm
	{
		DialogResult ShowDialog(IWin32Window owner);
	}
}
