/*
 * Builds the page in code as a three-column grid holding the connection name, the file box with
 * its browse button, the database list and the warning label. All of these are kept in step with
 * the wizard's connection view model. File edits go to the view model as they happen, and a
 * database choice is pushed through a binding. After each change, UpdateState refreshes the
 * warning and the wizard buttons, and CanContinue defers to the view model.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.SchemaTools.Wizards.ViewModels;

namespace Devart.SytaTor.SchemaTools.Wizards
{
	/// <summary>
	/// The connection page of the Execute Script wizard: the connection, the script file and the
	/// database box, bound to the wizard's connection step.
	/// </summary>
	public class ExecuteScriptConnectionPage : WizardPage
	{
		private readonly ExecuteScriptConnectionViewModelBase viewModel;
		private readonly TextBox fileTextBox;
		private readonly ComboBox databaseComboBox;
		private readonly Label warningLabel;
		private readonly Binding databaseBinding;

		public ExecuteScriptConnectionPage(IWizard wizard)
			: base(wizard)
		{
			// The page works only inside an ExecuteScriptWizard. Any other IWizard makes this cast
			// throw InvalidCastException.
			viewModel = ((ExecuteScriptWizard)wizard).ConnectionViewModel;
			IDataConnectionSupport connectionSupport = viewModel.ConnectionSupport;
			// The database box and the server's kind (Azure or not) are read from the open connection.
			if (connectionSupport != null && !connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}

			// The first column auto-sizes to fit the labels, the second takes the remaining width
			// for the fields, and the third holds the browse button.
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 5, Padding = new Padding(12) };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			layout.Controls.Add(new Label { Text = SchemaToolsSR.ExecuteScriptConnection, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			layout.Controls.Add(new Label { Name = "connectionLabel", Text = connectionSupport != null ? connectionSupport.ServerIdentity : string.Empty, AutoSize = true, Anchor = AnchorStyles.Left }, 1, 0);

			layout.Controls.Add(new Label { Text = SchemaToolsSR.ExecuteScriptFile, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			fileTextBox = new TextBox { Name = "fileTextBox", Dock = DockStyle.Fill, Text = viewModel.FileName ?? string.Empty };
			// Every edit, typing and browsing alike, updates FileName and then rechecks the
			// warning and the buttons.
			fileTextBox.TextChanged += delegate
			{
				viewModel.FileName = fileTextBox.Text;
				UpdateState();
			};
			layout.Controls.Add(fileTextBox, 1, 1);
			Button browseButton = new Button { Name = "browseButton", Text = "...", AutoSize = true };
			browseButton.Click += OnBrowse;
			layout.Controls.Add(browseButton, 2, 1);

			layout.Controls.Add(new Label { Text = SchemaToolsSR.ExecuteScriptDatabase, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
			// DropDownList means the database can only be picked from the items, never typed in.
			databaseComboBox = new ComboBox { Name = "databaseComboBox", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
			if (viewModel.DatabaseComboBoxPresenter != null)
			{
				// The items are read once, here, and the list is not filled again later.
				databaseComboBox.Items.AddRange(viewModel.DatabaseComboBoxPresenter.GetItems(false).ToArray());
			}
			layout.Controls.Add(databaseComboBox, 1, 2);

			warningLabel = new Label { Name = "warningLabel", AutoSize = true, ForeColor = Color.DarkRed };
			layout.Controls.Add(warningLabel, 1, 3);
			Controls.Add(layout);

			databaseBinding = new Binding("Text", viewModel, "DatabaseName", true, DataSourceUpdateMode.OnPropertyChanged);
			// The view model can adjust the binding before it is attached to the box.
			viewModel.CustomizeDatabaseBinding(databaseBinding);
			databaseComboBox.DataBindings.Add(databaseBinding);
			databaseComboBox.SelectedIndexChanged += delegate
			{
				// Writing the value at once means DatabaseName already holds the new choice when
				// UpdateState reads the warning.
				databaseBinding.WriteValue();
				UpdateState();
			};
			// Shows the starting warning and button state before the user changes anything.
			UpdateState();
		}

		protected override bool CanContinue
		{
			get { return viewModel.CanContinue; }
		}

		public override void SaveState()
		{
			// Both values are written again, so the view model holds exactly what the page shows.
			databaseBinding.WriteValue();
			viewModel.FileName = fileTextBox.Text;
		}

		private void UpdateState()
		{
			warningLabel.Visible = viewModel.WarningVisible;
			warningLabel.Text = viewModel.WarningText ?? string.Empty;
			UpdateButtons();
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog { Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*", FileName = fileTextBox.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Setting Text raises TextChanged, which stores the file name in the view
					// model. A cancelled dialog leaves everything unchanged.
					fileTextBox.Text = dialog.FileName;
				}
			}
		}
	}
}
