/*
 * A dialog that exports a source database to a snapshot or a scripts folder. It uses a
 * DataSourceExportViewModel from the container when one is registered and otherwise creates one,
 * then builds a two-column layout of edits and pushes every edit into the view model as it
 * changes. The Export button hands the work to the view model and writes the returned message, or
 * the message of any exception, into the status label. ShowOperation can also update that label
 * while the export runs.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The dialog that makes a snapshot or a scripts folder: the source database (its connection
	/// string and database), the kind of destination and its path; Export runs the container's
	/// DataSourceExportViewModel and shows its result.
	/// </summary>
	public class DataSourceExportForm : Form, IDataSourceExportForm
	{
		private readonly TextBox connectionEdit;
		private readonly TextBox databaseEdit;
		private readonly ComboBox destinationTypeEdit;
		private readonly TextBox destinationEdit;
		private readonly Button exportButton;
		private readonly Label statusLabel;

		public DataSourceExportForm(IIocContainer container)
		{
			DataSourceExportModel model = new DataSourceExportModel();
			// A view model registered in the container is used first; otherwise the plain one is
			// built with the same model, form and container.
			ViewModel = container.IsRegistered<DataSourceExportViewModel>()
				? container.Resolve<DataSourceExportViewModel>(model, this, container)
				: new DataSourceExportViewModel(model, this, container);
			Text = ViewModel.Caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(460, 200);

			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 6 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			connectionEdit = new TextBox { Name = "edConnection", Dock = DockStyle.Fill };
			databaseEdit = new TextBox { Name = "edDatabase", Dock = DockStyle.Fill };
			destinationTypeEdit = new ComboBox { Name = "cbDestinationType", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
			// A destination kind is listed only when all its flag bits are set in
			// SupportedDestinations, and the kinds are listed in this fixed order.
			foreach (StorageTypes kind in new[] { StorageTypes.Snapshot, StorageTypes.ScriptsFolder })
			{
				if ((ViewModel.SupportedDestinations & kind) == kind)
				{
					destinationTypeEdit.Items.Add(kind);
				}
			}
			// This is set before the SelectedIndexChanged handler is attached below, so the
			// initial selection does not write back into the view model.
			destinationTypeEdit.SelectedItem = ViewModel.DestinationType;
			destinationEdit = new TextBox { Name = "edDestination", Dock = DockStyle.Fill };
			exportButton = new Button { Name = "btExport", Text = "Export", AutoSize = true };
			statusLabel = new Label { Name = "lbStatus", Dock = DockStyle.Fill, AutoSize = true };
			AddRow(layout, 0, "Connection:", connectionEdit);
			AddRow(layout, 1, "Database:", databaseEdit);
			AddRow(layout, 2, "Export to:", destinationTypeEdit);
			AddRow(layout, 3, "File or folder:", destinationEdit);
			layout.Controls.Add(exportButton, 1, 4);
			layout.Controls.Add(statusLabel, 0, 5);
			layout.SetColumnSpan(statusLabel, 2);
			Controls.Add(layout);

			// The database box follows the connection's Initial Catalog until the user types into it.
			string filledDatabase = null;
			connectionEdit.TextChanged += delegate
			{
				// An empty or unreadable connection string sets Connection to null and leaves the
				// database box unchanged.
				ViewModel.Connection = DestinationChooseControl.TypedConnection(connectionEdit.Text);
				if (ViewModel.Connection != null && (string.IsNullOrEmpty(databaseEdit.Text) || databaseEdit.Text == filledDatabase))
				{
					databaseEdit.Text = filledDatabase = ViewModel.Connection.Database;
				}
			};
			databaseEdit.TextChanged += delegate { ViewModel.Database = databaseEdit.Text; };
			destinationTypeEdit.SelectedIndexChanged += delegate
			{
				if (destinationTypeEdit.SelectedItem != null)
				{
					// A null selection leaves DestinationType as it was.
					ViewModel.DestinationType = (StorageTypes)destinationTypeEdit.SelectedItem;
				}
			};
			destinationEdit.TextChanged += delegate { ViewModel.DestinationPath = destinationEdit.Text; };
			exportButton.Click += delegate { Export(); };
		}

		public DataSourceExportViewModel ViewModel { get; private set; }

		public Button ExportButton
		{
			get { return exportButton; }
		}

		/// <summary>
		/// What the export said last (its result or why it was refused).
		/// </summary>
		public string StatusText
		{
			get { return statusLabel.Text; }
		}

		/// <summary>
		/// Shows the step of the export that runs.
		/// </summary>
		public void ShowOperation(string text)
		{
			statusLabel.Text = text;
			// Refresh repaints the label at once, because Export runs synchronously in the click
			// handler and no paint messages are processed until it returns.
			statusLabel.Refresh();
		}

		private static void AddRow(TableLayoutPanel layout, int row, string caption, Control control)
		{
			layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
			layout.Controls.Add(control, 1, row);
		}

		private void Export()
		{
			string message;
			try
			{
				// On success the message comes from the out parameter. Any exception becomes the
				// status text instead of escaping the click handler.
				ViewModel.Export(out message);
			}
			catch (Exception ex)
			{
				message = ex.Message;
			}
			statusLabel.Text = message;
		}
	}
}
