using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A value shown as a check box (RepositoryItemICheckableEdit): its check state.
	/// </summary>
	public interface ICheckable
	{
		CheckState CheckState { get; set; }
	}
}
