/*
 * Reads registered full-text search property lists with their owner names and builds one search
 * property list model per row, leaving the columns to the base Read.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace f36l
{
  internal class SearchPropertyListsFetchQuery : OdC8
  {
    public SearchPropertyListsFetchQuery()
      : base("Search Property Lists")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      return "SELECT\r\n  pl.name,\r\n  p.name AS owner\r\nFROM \r\n  sys.registered_search_property_lists AS pl\r\nLEFT JOIN\r\n  sys.database_principals p ON p.principal_id = pl.principal_id\r\nORDER BY pl.name";
    }

    public override void Read(IDataReader reader)
    {
      // The model is created with no name of its own; base.Read fills it from the current row.
      SqlSearchPropertyListModel model = new SqlSearchPropertyListModel(new ObjectModelName(this.Context.NameConverter, (IServerInformation) null), this.F36T());
      base.Read((IDbObjectModel) model, reader);
    }
  }
}
