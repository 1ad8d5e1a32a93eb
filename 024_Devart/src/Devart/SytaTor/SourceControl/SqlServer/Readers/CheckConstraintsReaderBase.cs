using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	/// <summary>
	/// Base of the readers of the check constraints of one owner kind, under the owner named by
	/// schema_name and parent_name.
	/// </summary>
	internal abstract class CheckConstraintsReaderBase : CatalogObjectReader {
		protected CheckConstraintsReaderBase(DbObjectType ownerType)
			: base("CheckConstraints" + ownerType.Name, DbObjectType.CheckConstraint) {
			NameField = "name";
			SchemaField = "schema_name";
			ParentType = ownerType;
			ParentField = "parent_name";
		}
	}
}
