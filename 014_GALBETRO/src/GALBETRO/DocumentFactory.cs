/*
 * Creates monitor documents and the monikers that identify them. GetMoniker reads the connection
 * string's Data Source, which defaults to "(local)", and joins it to TitlePrefix. For example,
 * "Data Source=srv1" gives "Monitor - srv1" in shells other than Visual Studio and standalone.
 * GetDocumentType and CreateDocument always produce a SqlMonitorDocument for any moniker.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor;
using Devart.SytaTor.Monitor.UI.Server;
using Devart.Shell;

namespace GALBETRO
{
	[Guid("F086373A-8126-42ED-B676-AB09CAC0EA66")]
	[DocumentFactory("F086373A-8126-42ED-B676-AB09CAC0EA66")]
	internal class DocumentFactory : IDocumentFactory
	{
		private Guid GetProviderId()
		{
			return Constants.SqlProviderId;
		}

		private static readonly string TitlePrefix;

		public Type GetDocumentType(string moniker)
		{
			return typeof(SqlMonitorDocument);
		}

		public static string GetMoniker(string connectionString)
		{
			try
			{
				Devart.Common.DbConnectionStringBuilder builder = new Devart.Common.DbConnectionStringBuilder();
				builder.ConnectionString = connectionString;
				string dataSource = DictionaryExtensions.GetValueOrDefault<string>(builder, "Data Source", "(local)");
				return TitlePrefix + " - " + dataSource;
			}
			catch (Exception ex)
			{
				// A connection string that will not parse becomes a MessageException that keeps
				// the parser's message and the inner exception.
				throw new MessageException("Unable to detect data source:\r\n" + ex.Message, ex);
			}
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			IDocument document = null;
			try
			{
				document = new SqlMonitorDocument(moniker);
			}
			catch
			{
				IDisposable disposable = document as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				throw;
			}
			return document;
		}

		static DocumentFactory()
		{
			// Only the Visual Studio and standalone shells get the longer title prefix; it is fixed once
			// per process.
			if (ServiceManager.Shell.IdeType == IdeType.VisualStudio || ServiceManager.Shell.IdeType == IdeType.Standalone)
			{
				TitlePrefix = "sytaTor Monitor";
			}
			else
			{
				TitlePrefix = "Monitor";
			}
		}
	}
}
