using Devart.Windows.Forms.XtraEditors.Controls;

namespace Devart.SytaTor.Shell.Options
{
	/// <summary>
	/// The character a tab caption carries while its document has unsaved changes.
	/// </summary>
	public class DirtyIndicator : CharItem
	{
		public DirtyIndicator(char value)
			: base(value)
		{
		}
	}
}
