using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.Readers {
	/// <summary>
	/// Base of the readers of the indexes and key constraints of one owner kind: a row with a
	/// key type (PK, UQ) gives a unique key, any other an index, under the owner named by
	/// schema_name and parent_name.
	/// </summary>
	internal abstract class IndexesReaderBase : CatalogObjectReader {
		protected IndexesReaderBase(DbObjectType ownerType, string name, bool readKeys, bool readIndexes)
			: base(name, DbObjectType.Index) {
			ReadKeys = readKeys;
			ReadIndexes = readIndexes;
			NameField = "name";
			SchemaField = "schema_name";
			ParentType = ownerType;
			ParentField = "parent_name";
		}

		protected bool ReadKeys { get; private set; }

		protected bool ReadIndexes { get; private set; }

		public override void Read(IDataReader reader) {
			string type = ReaderHelper.GetValueOrDefault<string>(reader, "type", "IX");
			bool isKey = type == "PK" || type == "UQ";
			if (isKey ? !ReadKeys : !ReadIndexes) {
				return;
			}
			ObjectType = isKey ? DbObjectType.UniqueKey : DbObjectType.Index;
			base.Read(reader);
		}
	}
}
