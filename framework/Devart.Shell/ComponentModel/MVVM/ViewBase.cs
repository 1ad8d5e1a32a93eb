using System.Windows.Forms;

namespace Devart.ComponentModel.MVVM
{
	/// <summary>
	/// Base of the views (user controls) that show a view model.
	/// </summary>
	public class ViewBase : UserControl
	{
	}
}
