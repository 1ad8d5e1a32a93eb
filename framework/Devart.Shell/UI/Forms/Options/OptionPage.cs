using System.Windows.Forms;

namespace Devart.Shell.UI.Forms.Options
{
	/// <summary>
	/// Base of the pages of the options dialog (an [OptionPage] class): the dialog calls
	/// LoadToControls when it shows the page, then ApplyChanges on OK or DiscardChanges on Cancel.
	/// A page edits its option group through ServiceManager.Options.StartEditGroup and
	/// FinishEditGroup.
	/// </summary>
	public class OptionPage : UserControl
	{
		/// <summary>
		/// The option group the page edits; null when it edits none.
		/// </summary>
		public virtual string OptionGroupId
		{
			get { return null; }
		}

		public virtual string HelpKeyword
		{
			get { return null; }
		}

		/// <summary>
		/// Whether the dialog offers to reset the page to its defaults.
		/// </summary>
		public virtual bool CanResetPageDefaults
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the page resets its group itself (ResetPageToDefault) rather than the dialog.
		/// </summary>
		public virtual bool CustomResetPageDefault
		{
			get { return false; }
		}

		public virtual void LoadToControls()
		{
		}

		public virtual void ApplyChanges()
		{
		}

		public virtual void DiscardChanges()
		{
		}

		public virtual void ResetPageToDefault(IOptionGroup optionGroup)
		{
		}
	}
}
