using System;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Makes the SQL documents (*.sql).
	/// </summary>
	[DocumentFactory("9C2D4E61-0B7A-4F3E-8D15-2A6B9E0C7F48")]
	public class SqlDocumentFactory : IDocumentFactory
	{
		public Type GetDocumentType(string moniker)
		{
			return moniker != null && moniker.EndsWith(".sql", StringComparison.OrdinalIgnoreCase) ? typeof(SqlDocument) : null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			return new SqlDocument(moniker, documentData);
		}
	}
}
