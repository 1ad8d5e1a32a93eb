using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization
{
	/// <summary>
	/// The output page of a synchronization wizard: where the synchronization script goes.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public class DatabaseSynchronizationOutputPage<TComparisonObject> : WizardPage
		where TComparisonObject : class, Devart.SytaTor.Compare.IComparisonObject
	{
		protected readonly RadioButton rbExecute;
		protected readonly RadioButton rbSaveToFile;
		private readonly CheckBox chkSwapDirection;
		private readonly CheckBox chkScriptsFolderStructure;

		public DatabaseSynchronizationOutputPage(IWizard wizard)
			: base(wizard)
		{
			int top = 8 + VerticalOffset;
			rbSaveToFile = new RadioButton { Name = "rbSaveToFile", Text = "Save the script to a file", Left = 8, Top = top, AutoSize = true, Checked = true };
			rbExecute = new RadioButton { Name = "rbExecute", Text = "Execute the script directly against the target database", Left = 8, Top = top + 24, AutoSize = true };
			chkSwapDirection = new CheckBox { Name = "chkSwapDirection", Text = "Synchronize the target to the source", Left = 8, Top = top + 48, AutoSize = true, Visible = ShowSynchronizationDirection };
			chkScriptsFolderStructure = new CheckBox { Name = "chkScriptsFolderStructure", Text = "Change the scripts folder structure", Left = 8, Top = top + 72, AutoSize = true, Enabled = CanChangeScriptsFolderStructure };
			Controls.Add(rbSaveToFile);
			Controls.Add(rbExecute);
			Controls.Add(chkSwapDirection);
			Controls.Add(chkScriptsFolderStructure);
		}

		/// <summary>
		/// How far down the page's choices start.
		/// </summary>
		protected virtual int VerticalOffset
		{
			get { return 0; }
		}

		/// <summary>
		/// Whether the page offers to synchronize in the other direction.
		/// </summary>
		protected virtual bool ShowSynchronizationDirection
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the user may change the structure of a scripts folder target.
		/// </summary>
		protected virtual bool CanChangeScriptsFolderStructure
		{
			get { return true; }
		}
	}
}
