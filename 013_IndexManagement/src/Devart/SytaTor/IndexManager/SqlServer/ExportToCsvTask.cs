/*
 * Writes a DataTable to a CSV file by handing it to CsvExport and streaming the output into a
 * newly created file.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
    using System;
    using System.Data;

	internal class ExportToCsvTask : IndexManagerTask
	{
		private string exportPath;
		private DataTable data;

		public ExportToCsvTask(IndexManagerService service, string exportPath, DataTable data) : base(service)
		{
			this.exportPath = exportPath;
			this.data = data;
		}

		protected override void ExecuteCore(System.Threading.CancellationToken token)
		{
			// Runs for each row the exporter reports; once the token is cancelled it sets the row
			// action to Abort, so cancellation is signalled to the exporter between rows instead
			// of by throwing.
			var onRowExporting = new EventHandler<Devart.SytaTor.DataExport.RowExportEventArgs>((object sender, Devart.SytaTor.DataExport.RowExportEventArgs e) =>
			{
				if (token.IsCancellationRequested)
					e.Action = Devart.SytaTor.DataExport.RowExportAction.Abort;
			});
			var csvExport = new Devart.SytaTor.DataExport.Csv.CsvExport(GetService().GetServiceContainer());
			csvExport.DataSource = data;
			csvExport.RowExporting += onRowExporting;
			// FileMode.Create overwrites any existing file at exportPath, and the using block
			// closes the stream even if Export throws.
			using (var stream = new System.IO.FileStream(exportPath, System.IO.FileMode.Create))
			{
				csvExport.Export(stream);
			}
		}
	}
}
