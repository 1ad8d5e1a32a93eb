/*
 * Provides the target page of the test-framework install wizard, where the user picks a connection
 * and database. It hosts a destination-database control and a connection error box in a
 * single-column table. The constructor seeds the control from the wizard's current connection and
 * database. Afterwards, every change in the control is written back to the wizard, whose setters
 * re-evaluate Next. The page refreshes its buttons and target state after each change. The page
 * continues only when its own flag and the wizard's input check both hold.
 */
using System.Windows.Forms;

using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.Shell.Drawing;
using Devart.Shell.Common;
using Devart.Shell.Controls;

using Devart.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.Controls;
using Devart.SytaTor.UI.Presenters;
using Devart.SytaTor.UI.Interfaces;
using Devart.SytaTor.TestSupport.SqlServer.UI;
using System;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace DatabaseServices
{
	internal partial class TestFrameworkTargetPage : WizardPage
	{
		private TestFrameworkInstallWizard _wizard;
		private bool _canContinue = false;
		private WaitOverlayControlHandle _overlayHandle;
		private readonly DestinationDatabaseControl _destinationControl;
		private readonly ConnectionErrorBox _connectionErrorBox;

		public TestFrameworkTargetPage(IWizard wizard)
			: base(wizard)
		{
			// Throws InvalidCastException if the page is hosted by any other wizard type.
			_wizard = (TestFrameworkInstallWizard)wizard;

			DTableLayoutPanel tableLayoutPanel = new DTableLayoutPanel
			{
				ColumnCount = 1,
				RowCount = 3
			};
			tableLayoutPanel.Name = "tlpContents";
			tableLayoutPanel.SuspendLayout();

			// The presenter comes from the wizard's container, which the wizard resolves for the
			// SQL provider.
			_destinationControl = new DestinationDatabaseControl
			{
				AllowEditConnections = true,
				DestinationPresenter = _wizard.Container.Resolve<IDatabaseDestinationPresenter>(),
				Dock = DockStyle.Fill,
				Name = "databaseDestinationControl",
				ShowServerVersion = false,
				Margin = Paddings.DefaultMargin
			};

			_connectionErrorBox = new ConnectionErrorBox
			{
				DestinationControl = _destinationControl,
				Image = new ImageDescriptor(22)
			};

			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Controls.Add(_destinationControl, 0, 0);
			tableLayoutPanel.Controls.Add(_connectionErrorBox, 0, 1);
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// The control and the error box size to their content, and the third row takes the
			// remaining height.
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

			this.Controls.Add(tableLayoutPanel);
			this.Name = "TargetPage";
			this.Padding = Paddings.DefaultPadding;

			tableLayoutPanel.ResumeLayout();

			// Seeding happens before the handler is attached, so these SetProperty calls do not
			// write back into the wizard.
			if (_wizard.ConnectionSupport != null)
			{
				string database = _wizard.Database;
				_destinationControl.SetProperty(DestinationProperty.DataConnectionSupport, _wizard.ConnectionSupport);
				if (!string.IsNullOrEmpty(database))
				{
					_destinationControl.SetProperty(DestinationProperty.Database, database);
				}

				this.UpdateButtons();
				this.RefreshTargetState();
			}

			_destinationControl.BindablePropertyChanged += new EventHandler<PropertyChangedEventArgs<DestinationProperty>>(this.destinationControl_BindablePropertyChanged);
		}

		private IDataConnectionSupport ConnectionSupport
		{
			get => _wizard.ConnectionSupport;
			set => _wizard.ConnectionSupport = value;
		}

		protected override bool CanContinue
		{
			get => _canContinue && _wizard.IsInputComplete();
			// Assignments are ignored; the value is always recomputed from the flag and the wizard
			// state.
			set { }
		}

		protected override void LoadStateInternal(bool forward)
		{
			// The target state is refreshed only when moving forward onto the page.
			if (forward) RefreshTargetState();
			base.LoadStateInternal(forward);
			this.UpdateButtons();
		}

		private void destinationControl_BindablePropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
		{
			if (e.PropertyId == DestinationProperty.DataConnectionSupport)
			{
				IDataConnectionSupport connectionSupp = (IDataConnectionSupport)_destinationControl.GetProperty(e.PropertyId);
				// Stores the ConnectionSupport of the selected connection's DataConnection, not
				// the selected object itself.
				ConnectionSupport = connectionSupp.DataConnection.ConnectionSupport;
			}
			else if (e.PropertyId == DestinationProperty.Database)
			{
				_wizard.Database = (string)_destinationControl.GetProperty(e.PropertyId);
			}

			// Runs for any property change, including properties the branches above do not handle.
			this.UpdateButtons();
			this.RefreshTargetState();
		}
	}
}
