using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers
{
	/// <summary>
	/// Base of the readers of schema objects: RegisterModel adds a model under its schema.
	/// </summary>
	internal abstract class SchemaObjectReaderBase : ServerObjectReader {
		protected SchemaObjectReaderBase(string name)
			: base(name) {
		}

		protected void RegisterModel(IDbObjectModel model, string schemaName, DbObjectType ownerType) {
			AddModel(model, schemaName, ownerType);
		}
	}
}
