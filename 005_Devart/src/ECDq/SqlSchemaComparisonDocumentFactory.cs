/*
 * Declares, through its attributes, the document factory for schema comparison documents with the
 * "scomp" extension, listed in the load file filter; the constructor passes the SQL provider id to
 * the generic base.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor;
using Devart.SytaTor.Compare.UI;
using Devart.Shell;

namespace ECDq {
	[DocumentFactory("F9BF897A-E1FF-47E1-A623-50A0420846A6", Feature = "SchemaComparer")]
	[DocumentFactoryExtension(Extension = "scomp", Order = 460)]
	[DocumentFactoryFilter(Name = "ScompFileFilter", Resource = typeof(Devart.SytaTor.CompareSR), Order = 4105,
		Usage = FilterUsages.Load)]
	[Guid("F9BF897A-E1FF-47E1-A623-50A0420846A6")]
	internal class SqlSchemaComparisonDocumentFactory : ComparisonDocumentFactory<Devart.SytaTor.Compare.SchemaComparisonObject> {

		public SqlSchemaComparisonDocumentFactory()
			: base(Constants.SqlProviderId) {
		}
	}
}
