/*
 * Options page for SQL Server data synchronization. It shows its options in a grid with
 * descriptions and adds a hidden check box for creating a backup folder. Each time its state is
 * saved, it recomputes the wizard's page sequence.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using Wizard = Devart.Shell.Wizards.Wizard;

namespace App.SqlCompare
{
	internal class DataSyncOptionsPage : DataSynchronizationOptionsPage
	{
		private CheckEdit chkCreateBackupFolder;

		public DataSyncOptionsPage(Devart.Shell.IWizard wizard)
			: base(wizard)
		{
			InitializeComponent();
			LocalizeComponent();
			SuspendLayout();
			// The options editor is resized to the page size of 500 by 430 set in
			// InitializeComponent.
			optionsEditControl.Size = Size;
			ResumeLayout(false);
			PerformLayout();
		}

		protected override string OptionsId { get { return "SqlServerDataSynchronization"; } }

		protected override bool ShowDescription { get { return true; } }

		protected override bool ShowInGrid { get { return true; } }

		public override void SaveState()
		{
			base.SaveState();
			// Runs after the base save, so the page sequence is rebuilt from the options just
			// stored.
			DatabaseSynchronizationWizard.ChangeSequence();
		}

		private void InitializeComponent()
		{
			this.chkCreateBackupFolder = new CheckEdit();
			this.SuspendLayout();
			// 
			// chkCreateBackupFolder
			// 
			this.chkCreateBackupFolder.Name = "chkCreateBackupFolder";
			this.chkCreateBackupFolder.Location = new Point(15, 100);
			this.chkCreateBackupFolder.Size = new Size(200, 24);
			this.chkCreateBackupFolder.AutoSize = true;
			this.chkCreateBackupFolder.Visible = false;
			this.chkCreateBackupFolder.Text = "C&reate a folder for database backup";
			this.chkCreateBackupFolder.Properties.AutoWidth = true;
			// 
			// SqlDataSynchronizationOptionsPage
			// 
			this.Size = new Size(500, 430);
			this.MinimumSize = new Size(500, 430);
			this.Name = "SqlDataSynchronizationOptionsPage";
			this.pnOptions.Controls.Add(this.chkCreateBackupFolder);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void LocalizeComponent()
		{
			// Replaces the hardcoded caption set in InitializeComponent with the localized text.
			chkCreateBackupFolder.Text = SqlCompareRes.SqlDataSynchronizationOptionsPage_chkCreateBackupFolder_Text;
		}
	}
}
