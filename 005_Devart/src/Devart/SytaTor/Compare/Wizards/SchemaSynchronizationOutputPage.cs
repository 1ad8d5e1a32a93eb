using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.SytaTor.Compare.UI.Wizards.DatabaseSynchronization;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The output page of a schema synchronization wizard: the script is saved to a file (and
	/// opened in an editor) or executed on the target; the choice goes to the wizard's options
	/// (SynchronizeType, SynchronizationFileName, OpenScriptInEditor).
	/// </summary>
	public class SchemaSynchronizationOutputPage : DatabaseSynchronizationOutputPage<SchemaComparisonObject>
	{
		/// <summary>
		/// The wizard which owns this page.
		/// </summary>
		protected readonly DatabaseSynchronizationWizard<SchemaComparisonObject> databaseSynchronizationWizard;

		protected readonly CheckEdit chkOpenScriptInEditor;
		private readonly TextBox edFileName;

		public SchemaSynchronizationOutputPage(IWizard wizard)
			: base(wizard)
		{
			databaseSynchronizationWizard = (DatabaseSynchronizationWizard<SchemaComparisonObject>)wizard;
			edFileName = new TextBox { Name = "edFileName", Left = 28, Top = 8 + VerticalOffset + 100, Width = 400 };
			chkOpenScriptInEditor = new CheckEdit { Name = "chkOpenScriptInEditor", Left = 28, Top = 8 + VerticalOffset + 128, AutoSize = true };
			Controls.Add(edFileName);
			Controls.Add(chkOpenScriptInEditor);
			rbSaveToFile.CheckedChanged += OnSaveToFileCheckedChanged;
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
			UpdateSynchronizationOptions(((SchemaSynchronizationWizard)databaseSynchronizationWizard).TargetProvider);
		}

		/// <summary>
		/// The file name and the editor choice apply only when the script is saved to a file.
		/// </summary>
		protected void OnSaveToFileCheckedChanged(object sender, EventArgs e)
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
