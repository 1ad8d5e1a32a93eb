/*
 * Shows a fixed-size dialog for a DataExportWizard. The source name and row count are read from
 * the wizard once at construction, and the file name and format are edited here. Export writes
 * them back to the wizard before calling ExportRows. Progress reported by ExportRows drives the
 * bar, and the result or the error text ends up in the status line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor.DataExportImport;

namespace Devart.SytaTor.Wizards
{
	/// <summary>
	/// The window of the DataExportWizard: the source and its row count, the output file and
	/// format, and a progress bar that runs to the row count while the rows are exported.
	/// </summary>
	internal class DataExportWizardForm : Form
	{
		private readonly DataExportWizard wizard;
		private readonly long? totalRows;
		private readonly Label sourceLabel = new Label();
		private readonly Label rowsLabel = new Label();
		private readonly TextBox fileEdit = new TextBox();
		private readonly ComboBox formatEdit = new ComboBox();
		private readonly ProgressBar progressBar = new ProgressBar();
		private readonly Label statusLabel = new Label();
		private readonly Button exportButton = new Button();
		private readonly Button closeButton = new Button();

		public DataExportWizardForm(DataExportWizard wizard)
		{
			this.wizard = wizard;
			// Read only once; null means the count is unknown, a case the labels and the progress
			// bar below handle.
			totalRows = wizard.GetTotalRowsCount();

			Text = "Data Export";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(480, 200);

			sourceLabel.SetBounds(12, 12, 456, 20);
			sourceLabel.Text = "Source: " + DescribeSource(wizard.Source);
			rowsLabel.SetBounds(12, 36, 456, 20);
			rowsLabel.Text = "Rows: " + (totalRows.HasValue ? totalRows.Value.ToString(CultureInfo.CurrentCulture) : "unknown");
			fileEdit.SetBounds(12, 64, 340, 22);
			fileEdit.Text = wizard.FileName ?? string.Empty;
			formatEdit.SetBounds(364, 64, 104, 22);
			formatEdit.DropDownStyle = ComboBoxStyle.DropDownList;
			formatEdit.Items.AddRange(new object[] { DataExportFormat.Csv, DataExportFormat.Xml });
			// A format already set on the wizard wins; otherwise it is guessed from the file name
			// shown.
			formatEdit.SelectedItem = wizard.Format ?? DataExporter.GetFormatByFileName(fileEdit.Text);
			progressBar.SetBounds(12, 100, 456, 20);
			// ProgressBar.Maximum is an int, so the count is kept between 1 and int.MaxValue. For
			// example, 0 rows give 1, 5,000,000,000 rows give int.MaxValue, and an unknown count
			// gives 1.
			progressBar.Maximum = totalRows.HasValue ? (int)Math.Min(Math.Max(totalRows.Value, 1), int.MaxValue) : 1;
			statusLabel.SetBounds(12, 128, 456, 20);
			exportButton.SetBounds(292, 160, 84, 28);
			exportButton.Text = "Export";
			exportButton.Click += OnExportClick;
			closeButton.SetBounds(384, 160, 84, 28);
			closeButton.Text = "Close";
			// With the Cancel result, Close ends the dialog when it is shown modally, and Escape
			// does the same through CancelButton.
			closeButton.DialogResult = DialogResult.Cancel;
			AcceptButton = exportButton;
			CancelButton = closeButton;
			Controls.AddRange(new Control[] { sourceLabel, rowsLabel, fileEdit, formatEdit, progressBar, statusLabel, exportButton, closeButton });
		}

		internal string RowsText
		{
			get { return rowsLabel.Text; }
		}

		internal string StatusText
		{
			get { return statusLabel.Text; }
		}

		internal Button ExportButton
		{
			get { return exportButton; }
		}

		private static string DescribeSource(object source)
		{
			// Only a DataTable or an IDbTable has a name to show; any other source gives an empty
			// text.
			System.Data.DataTable table = source as System.Data.DataTable;
			if (table != null)
			{
				return table.TableName;
			}
			IDbTable dbTable = source as IDbTable;
			return dbTable != null ? dbTable.Name : string.Empty;
		}

		private void OnExportClick(object sender, EventArgs e)
		{
			wizard.FileName = fileEdit.Text;
			wizard.Format = (DataExportFormat)formatEdit.SelectedItem;
			progressBar.Value = 0;
			// Only the failure types filtered below are shown in the status line; any other
			// exception leaves the handler.
			try
			{
				long rows = wizard.ExportRows(delegate(long count)
				{
					// Clamped because setting Value above Maximum throws. With an unknown count,
					// the bar fills at the first reported row.
					progressBar.Value = (int)Math.Min(count, progressBar.Maximum);
				});
				progressBar.Value = progressBar.Maximum;
				statusLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0} row(s) exported to {1}.", rows, Path.GetFullPath(wizard.FileName));
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Data.Common.DbException || ex is InvalidOperationException || ex is ArgumentException)
			{
				statusLabel.Text = ex.Message;
			}
		}
	}
}
