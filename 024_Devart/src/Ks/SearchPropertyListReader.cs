/*
 * Creates an SqlSearchPropertyListModel for each registered search property list and passes it,
 * with the row, to the Read(model, reader) overload of OwnedObjectReader. The query supplies only
 * the list name and, through a left join, the owning principal's name as owner.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Ks
{
	internal class SearchPropertyListReader : OwnedObjectReader
	{
		public SearchPropertyListReader()
			: base("SearchPropertyList")
		{
		}

		public override string GetQuery(string databaseName)
		{
			return "SELECT\r\n  pl.name,\r\n  p.name AS owner\r\nFROM \r\n  sys.registered_search_property_lists AS pl WITH (NOLOCK)\r\nLEFT JOIN \r\n  sys.database_principals p WITH(NOLOCK) ON p.principal_id = pl.principal_id\r\nORDER BY pl.name";
		}

		public override void Read(IDataReader reader)
		{
			SqlSearchPropertyListModel sqlSearchPropertyListModel = new SqlSearchPropertyListModel(new ObjectModelName(base.Context.NameConverter), GetCommonObjectInfo());
			Read(sqlSearchPropertyListModel, reader);
		}
	}
}
