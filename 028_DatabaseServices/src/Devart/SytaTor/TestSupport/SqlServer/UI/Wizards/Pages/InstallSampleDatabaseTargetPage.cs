/*
 * Provides the target page of the sample-database install wizard: a connection picker and a
 * database-name box laid out in a table. Changes from either control are funneled into
 * EnsureWizardValues. That method copies the current connection and name into the wizard and
 * updates the buttons. The connection presenter is resolved from the SQL provider container. If
 * the wizard already holds a connection, that connection is preselected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseServices;
using Devart.SytaTor.Controls;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Interfaces;
using Devart.SytaTor.UI.Presenters;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Wizards.Pages
{
	public class InstallSampleDatabaseTargetPage : WizardPage
	{
		private IContainer components;
		private Devart.SytaTor.Controls.DestinationConnectionControl cbConnections;
		private System.Windows.Forms.TableLayoutPanel tlpPanel;
		private DevExpress.XtraEditors.TextEdit teDatabase;
		private DevExpress.XtraEditors.LabelControl lbDatabase;

		public InstallSampleDatabaseTargetPage(IWizard wizard)
			: base(wizard)
		{
			//
			// Required for Windows Form Designer support
			//
			tlpPanel = new System.Windows.Forms.TableLayoutPanel();
			cbConnections = new Devart.SytaTor.Controls.DestinationConnectionControl();
			lbDatabase = new DevExpress.XtraEditors.LabelControl();
			teDatabase = new DevExpress.XtraEditors.TextEdit();
			// These begin calls are paired with the EndInit and ResumeLayout calls at the end of
			// the layout block.
			tlpPanel.SuspendLayout();
			teDatabase.Properties.BeginInit();
			this.SuspendLayout();
			// 
			//tlpPanel
			// 
			tlpPanel.AutoSize = true;
			tlpPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tlpPanel.Controls.Add(cbConnections, 0, 0);
			tlpPanel.Controls.Add(lbDatabase, 0, 1);
			tlpPanel.Controls.Add(teDatabase, 0, 2);
			tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			tlpPanel.Location = new System.Drawing.Point(8, 8);
			tlpPanel.Margin = new System.Windows.Forms.Padding(0);
			tlpPanel.Name = "tlpPanel";
			tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tlpPanel.Size = new System.Drawing.Size(472, 159);
			tlpPanel.TabIndex = 1;
			// 
			// cbConnections
			// 
			cbConnections.AllowEditConnections = true;
			cbConnections.AutoSize = true;
			cbConnections.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			cbConnections.Dock = System.Windows.Forms.DockStyle.Fill;
			cbConnections.Font = new System.Drawing.Font("Tahoma", 8.25F);
			cbConnections.Location = new System.Drawing.Point(0, 0);
			cbConnections.Margin = new System.Windows.Forms.Padding(0);
			cbConnections.Name = "cbConnections";
			cbConnections.Size = new System.Drawing.Size(472, 58);
			cbConnections.TabIndex = 0;
			// Subscribed during construction, so selecting a connection pushes both values into
			// the wizard.
			cbConnections.BindablePropertyChanged += OnBindablePropertyChanged;
			// 
			// lbDatabase
			// 
			lbDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
			lbDatabase.Location = new System.Drawing.Point(0, 66);
			lbDatabase.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			lbDatabase.Name = "lbDatabase";
			lbDatabase.Size = new System.Drawing.Size(53, 13);
			lbDatabase.TabIndex = 1;
			lbDatabase.Text = "Database: ";
			// 
			// teDatabase
			// 
			teDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
			// Set before the TextChanged handler is attached, so this default reaches the wizard
			// only once EnsureWizardValues runs.
			teDatabase.EditValue = "tSQLt_Example";
			teDatabase.Location = new System.Drawing.Point(0, 83);
			teDatabase.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			teDatabase.Name = "teDatabase";
			teDatabase.Size = new System.Drawing.Size(472, 20);
			teDatabase.TabIndex = 2;
			teDatabase.TextChanged += OnDatabaseChanged;
			// 
			// InstallSampleDatabaseTargetPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.tlpPanel);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = nameof(InstallSampleDatabaseTargetPage);
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(488, 175);
			tlpPanel.ResumeLayout(false);
			tlpPanel.PerformLayout();
			teDatabase.Properties.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

			// Replaces the placeholder label text with the resource string.
			lbDatabase.Text = TestSupportRes.InstallSampleDatabaseTargetPage_lbDatabase_Text;

			// The cast throws if the resolved presenter does not implement
			// IConnectionDestinationPresenter.
			this.cbConnections.DestinationPresenter = (IConnectionDestinationPresenter)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDatabaseDestinationPresenter>();

			// Preselects a connection only when the wizard is an InstallSampleDatabaseWizard that
			// already has one. Other wizards start with no selection.
			if (wizard is InstallSampleDatabaseWizard installSampleDatabaseWizard && installSampleDatabaseWizard.ConnectionSupport != null)
			{
				cbConnections.DestinationPresenter.ConnectionSupport = installSampleDatabaseWizard.ConnectionSupport;
			}
		}

		private void OnBindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			EnsureWizardValues();
		}

		void OnDatabaseChanged(object sender, EventArgs e)
		{
			EnsureWizardValues();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both values are copied on every change, whichever one changed. The text is passed as is,
		/// so an empty name reaches the wizard. Typing "abc" pushes "a", "ab" and "abc" in turn.
		/// </summary>
		void EnsureWizardValues()
		{
			((InstallSampleDatabaseWizard)Wizard).ConnectionSupport = (IDataConnectionSupport)this.cbConnections.GetProperty(DestinationProperty.DataConnectionSupport);
			((InstallSampleDatabaseWizard)Wizard).Database = this.teDatabase.Text;
			this.UpdateButtons();
		}
	}
}
