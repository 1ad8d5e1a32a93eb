using System.Windows.Forms;

namespace Devart.Shell.Wizards
{
	/// <summary>
	/// A page of a wizard form. The form shows one page at a time; LoadStateInternal runs each
	/// time the page is shown, and the Next (or action) button is enabled while CanContinue holds
	/// and the wizard finds the page valid. A page calls UpdateButtons when its input changes.
	/// </summary>
	public class WizardPage : UserControl
	{
		private bool canContinue = true;

		public WizardPage(IWizard wizard)
		{
			Wizard = wizard;
			Dock = DockStyle.Fill;
		}

		public IWizard Wizard { get; private set; }

		/// <summary>
		/// The form the page is shown in; null before the form takes it.
		/// </summary>
		internal WizardForm Form { get; set; }

		protected virtual bool CanContinue
		{
			get { return canContinue; }
			set
			{
				canContinue = value;
				UpdateButtons();
			}
		}

		internal bool CanContinueNow
		{
			get { return CanContinue; }
		}

		/// <param name="forward">True when the page is reached by going forward.</param>
		protected virtual void LoadStateInternal(bool forward)
		{
		}

		/// <summary>
		/// Stores what the page edits; runs when the page is left (Next, Back, Finish).
		/// </summary>
		public virtual void SaveState()
		{
		}

		/// <summary>
		/// True while the page loads its state (LoadStateInternal runs).
		/// </summary>
		protected bool IsLoading { get; private set; }

		internal void LoadState(bool forward)
		{
			IsLoading = true;
			try
			{
				LoadStateInternal(forward);
			}
			finally
			{
				IsLoading = false;
			}
		}

		/// <summary>
		/// Has the form set its buttons again from the page's state.
		/// </summary>
		protected void UpdateButtons()
		{
			if (Form != null)
			{
				Form.UpdateButtons();
			}
		}
	}
}
