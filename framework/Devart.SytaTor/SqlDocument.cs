using Devart.Shell;
using Devart.Shell.Common.Document;

namespace Devart.SytaTor
{
	/// <summary>
	/// A SQL document: its text is the SQL.
	/// </summary>
	public class SqlDocument : TextDocument, ISqlDocument
	{
		public SqlDocument(string moniker, IDocumentData documentData)
			: base(moniker, documentData)
		{
		}

		public string Sql
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
