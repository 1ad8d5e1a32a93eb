using System.Windows.Forms;

using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.CompareOptions
{
	/// <summary>
	/// Edits the options of an option group, one row per option, with the description of the
	/// selected option below when ShowDescription is set.
	/// </summary>
	public class OptionsEditControl : PropertyGrid
	{
		public OptionsEditControl()
		{
			ToolbarVisible = false;
			PropertySort = PropertySort.Categorized;
		}

		/// <summary>
		/// The option group edited.
		/// </summary>
		public IOptionGroup Options
		{
			get { return SelectedObject as IOptionGroup; }
			set { SelectedObject = value; }
		}

		/// <summary>
		/// Whether the description of the selected option is shown.
		/// </summary>
		public bool ShowDescription
		{
			get { return HelpVisible; }
			set { HelpVisible = value; }
		}

		/// <summary>
		/// Shows the values of the options again, after they were changed elsewhere.
		/// </summary>
		public void UpdateOptions()
		{
			Refresh();
		}
	}
}
