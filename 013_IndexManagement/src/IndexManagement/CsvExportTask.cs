/*
 * Writes a DataTable to a CSV file as a background task, using a CsvExport built with the
 * context's container.
 */
using System.Data;
using System.IO;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.DataExport.Csv;
using Devart.SytaTor.IndexManager;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace IndexManagement
{
    internal class CsvExportTask : BackgroundTask
    {
        private string fileName;
        private DataTable dataTable;

        public CsvExportTask(OperationContext context, string fileName, DataTable dataTable)
            : base(context)
        {
            this.fileName = fileName;
            this.dataTable = dataTable;
        }

        protected override void Execute(CancellationToken cancellationToken)
        {
            CsvExport csvExport = new CsvExport(GetContext().GetContainer());
            csvExport.DataSource = dataTable;
            // Cancellation is polled once per row. After the token is cancelled, the current row's
            // action becomes Cancel, so CsvExport is told to stop instead of an exception being
            // thrown; Run's final check then raises the cancellation.
            csvExport.RowExporting += delegate (object sender, Devart.SytaTor.DataExport.RowExportEventArgs e)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    e.Action = Devart.SytaTor.DataExport.RowExportAction.Cancel;
                }
            };
            // FileMode.Create overwrites any existing file, and the using block closes the stream
            // even if Export throws.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                csvExport.Export(stream);
            }
        }
    }
}
