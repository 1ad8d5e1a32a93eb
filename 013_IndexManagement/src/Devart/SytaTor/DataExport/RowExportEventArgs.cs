using System;
using System.Data;

namespace Devart.SytaTor.DataExport
{
	/// <summary>
	/// Raised before an export writes a row; the handler may stop the export through Action.
	/// </summary>
	internal class RowExportEventArgs : EventArgs
	{
		public RowExportEventArgs(DataRow row)
		{
			Row = row;
			Action = RowExportAction.Continue;
		}

		public DataRow Row { get; private set; }

		public RowExportAction Action { get; set; }
	}
}
