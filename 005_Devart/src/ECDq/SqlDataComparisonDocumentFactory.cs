/*
 * Declares, through its attributes, the document factory for data comparison documents with the
 * "dcomp" extension, listed in the load file filter; the constructor binds the generic base to the
 * SQL provider id.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare.UI;
using Devart.Shell;

namespace ECDq {
	[DocumentFactory("F9BF897A-E1FF-47E1-A623-50A0420846A5", Feature = "DataComparer")]
	[DocumentFactoryExtension(Extension = "dcomp", Order = 450)]
	[DocumentFactoryFilter(Name = "DcompFileFilter", Resource = typeof(Devart.SytaTor.CompareSR), Order = 4104,
		Usage = FilterUsages.Load)]
	[Guid("F9BF897A-E1FF-47E1-A623-50A0420846A5")]
	internal class SqlDataComparisonDocumentFactory : ComparisonDocumentFactory<Devart.SytaTor.Compare.DataComparisonObject> {
		public SqlDataComparisonDocumentFactory()
			: base(Constants.SqlProviderId) {
		}

	}
}
