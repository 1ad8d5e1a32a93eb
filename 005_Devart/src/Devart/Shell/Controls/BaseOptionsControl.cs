using Devart.Shell.UI.Forms.Options;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Base of the compare option pages of the Options dialog.
	/// </summary>
	public abstract class BaseOptionsControl : OptionPage
	{
		/// <summary>
		/// Takes the colours of the current skin (the dialog's back and fore colours).
		/// </summary>
		protected void UpdateSkinColors()
		{
			BackColor = System.Drawing.SystemColors.Control;
			ForeColor = System.Drawing.SystemColors.ControlText;
		}
	}
}
