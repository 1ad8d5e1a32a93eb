using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare.Wizards;

namespace Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization
{
	/// <summary>
	/// The output page of a synchronization wizard: the script is saved to a file (and opened in
	/// an editor) or executed on the changed database; the choice goes to the wizard's options
	/// (SynchronizeType, SynchronizationFileName, OpenScriptInEditor).
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public class DatabaseSynchronizationOutputPage<TComparisonObject> : WizardPage
		where TComparisonObject : class, Devart.SytaTor.Compare.IComparisonObject
	{
		/// <summary>
		/// The wizard which owns this page.
		/// </summary>
		protected readonly DatabaseSynchronizationWizard<TComparisonObject> databaseSynchronizationWizard;

		protected readonly RadioButton rbExecute;
		protected readonly RadioButton rbSaveToFile;
		protected readonly CheckEdit chkOpenScriptInEditor;
		private readonly TextBox edFileName;
		private readonly CheckBox chkSwapDirection;
		private readonly CheckBox chkScriptsFolderStructure;

		public DatabaseSynchronizationOutputPage(IWizard wizard)
			: base(wizard)
		{
			databaseSynchronizationWizard = (DatabaseSynchronizationWizard<TComparisonObject>)wizard;
			int top = 8 + VerticalOffset;
			rbSaveToFile = new RadioButton { Name = "rbSaveToFile", Text = "Save the script to a file", Left = 8, Top = top, AutoSize = true, Checked = true };
			rbExecute = new RadioButton { Name = "rbExecute", Text = "Execute the script directly against the target database", Left = 8, Top = top + 24, AutoSize = true };
			chkSwapDirection = new CheckBox { Name = "chkSwapDirection", Text = "Synchronize the target to the source", Left = 8, Top = top + 48, AutoSize = true, Visible = ShowSynchronizationDirection };
			chkScriptsFolderStructure = new CheckBox { Name = "chkScriptsFolderStructure", Text = "Change the scripts folder structure", Left = 8, Top = top + 72, AutoSize = true, Enabled = CanChangeScriptsFolderStructure };
			edFileName = new TextBox { Name = "edFileName", Left = 28, Top = top + 100, Width = 400 };
			chkOpenScriptInEditor = new CheckEdit { Name = "chkOpenScriptInEditor", Left = 28, Top = top + 128, AutoSize = true };
			Controls.Add(rbSaveToFile);
			Controls.Add(rbExecute);
			Controls.Add(chkSwapDirection);
			Controls.Add(chkScriptsFolderStructure);
			Controls.Add(edFileName);
			Controls.Add(chkOpenScriptInEditor);
			rbSaveToFile.CheckedChanged += OnSaveToFileCheckedChanged;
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

		/// <summary>
		/// Whether the page may offer to compare again once the synchronization has run.
		/// </summary>
		protected virtual bool CanEnableRefreshAfter
		{
			get { return true; }
		}

		/// <summary>
		/// The choice to execute the script on the target.
		/// </summary>
		protected RadioButton rbExecuteToDatabase
		{
			get { return rbExecute; }
		}

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			IOptionGroup options = databaseSynchronizationWizard.Options;
			SynchronizeType synchronizeType = options.GetValue<SynchronizeType>("SynchronizeType");
			rbExecute.Checked = synchronizeType == SynchronizeType.Sync;
			rbSaveToFile.Checked = !rbExecute.Checked;
			edFileName.Text = options.GetValue<string>("SynchronizationFileName") ?? string.Empty;
			chkOpenScriptInEditor.Checked = options.GetValue<bool>("OpenScriptInEditor");
			OnSaveToFileCheckedChanged(this, EventArgs.Empty);
		}

		public override void SaveState()
		{
			base.SaveState();
			UpdateSynchronizationOptions(databaseSynchronizationWizard.SourceToTargetDirection ? databaseSynchronizationWizard.TargetProvider : databaseSynchronizationWizard.SourceProvider);
		}

		/// <summary>
		/// The file name and the editor choice apply only when the script is saved to a file.
		/// </summary>
		protected virtual void OnSaveToFileCheckedChanged(object sender, EventArgs e)
		{
			edFileName.Enabled = rbSaveToFile.Checked;
			chkOpenScriptInEditor.Enabled = rbSaveToFile.Checked;
		}

		/// <summary>
		/// Stores the page's choices in the wizard's options.
		/// </summary>
		/// <param name="target">The side the script changes.</param>
		protected virtual void UpdateSynchronizationOptions(IMetadataProvider target)
		{
			IOptionGroup options = databaseSynchronizationWizard.Options;
			options.SetValue("SynchronizeType", rbExecute.Checked ? SynchronizeType.Sync : SynchronizeType.Script);
			options.SetValue("SynchronizationFileName", edFileName.Text);
			options.SetValue("OpenScriptInEditor", chkOpenScriptInEditor.Checked);
		}
	}
}
