/*
 * Opening a "snap" file is handed to the shell's XML document factory, which is looked up on first
 * use, and the document type it reports is cached. Two singleton constant sets supply the command
 * group, context prefix and SQL provider id that the compare UI reads for database and data
 * comparison.
 */
using System;
using System.Runtime.InteropServices;

using Devart.Shell;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SqlServer;

namespace App.SqlCompare
{
	[DocumentFactoryExtension(Extension = "snap", Order = 467)]
	[Guid("F9BF897A-E1FF-47E1-A623-50A0420846A7")]
	[DocumentFactoryFilter(Name = "SnapshotFileFilter", Resource = typeof(DbStringsRes), Usage = FilterUsages.BrowseAndOpen, Order = 3807)]
	[DocumentFactory("F9BF897A-E1FF-47E1-A623-50A0420846A7", Feature = "SchemaComparerUI")]
	class SnapshotDocumentFactory : IDocumentFactory
	{
		public Type GetDocumentType(string extension)
		{
			// The type is cached after the first call, so the extension passed to any later call
			// is not used.
			this.documentType ??= this.xmlDocumentFactory.Value.GetDocumentType(extension);
			return this.documentType;
		}

		public IDocument CreateDocument(string extension, IDocumentData data)
		{
			return this.xmlDocumentFactory.Value.CreateDocument(extension, data);
		}

		private Type documentType;

		/// <summary>
		/// Lazy postpones the factory lookup until a document type or document is first requested.
		/// </summary>
		private readonly Lazy<IDocumentFactory> xmlDocumentFactory = new Lazy<IDocumentFactory>(() => ServiceManager.Documents.GetFactory(ShellConstants.XmlDocumentFactoryId));
	}

	sealed class SqlDatabaseCompareConsts : CompareUIConsts
	{
		/// <summary>
		/// The single instance is built during static initialization, and the private constructor
		/// keeps other code from making more.
		/// </summary>
		private static readonly SqlDatabaseCompareConsts instance = new SqlDatabaseCompareConsts();

		public static SqlDatabaseCompareConsts GetInstance()
		{
			return instance;
		}

		private SqlDatabaseCompareConsts()
		{
		}

		public override string CommandGroup => "SqlDatabaseCompare";
		public override string ContextPrefix => "Sql";
		public override Guid ProviderId => Constants.SqlProviderId;
	}

	sealed class SqlDataCompareConsts : CompareUIConsts
	{
		/// <summary>
		/// Same pattern as the database constants: one eager instance, reached only through
		/// GetInstance.
		/// </summary>
		private static readonly SqlDataCompareConsts instance = new SqlDataCompareConsts();

		public static SqlDataCompareConsts GetInstance()
		{
			return instance;
		}

		private SqlDataCompareConsts()
		{
		}

		public override string CommandGroup => "SqlDatabaseCompare";
		public override string ContextPrefix => "Sql";
		public override Guid ProviderId => Constants.SqlProviderId;
	}
}
