/*
 * Builds a search property list model for each registered search property list in the database,
 * ordered by name, with the name of its owning principal. Each model starts with a fresh
 * ObjectModelName and the value of V9(), and is then filled by the base class LAk from the current
 * row.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System.Data;
    internal class SearchPropertyListsReader : LAk
    {
        public SearchPropertyListsReader()
            : base("Search Property Lists")
        {
        }
        public override string GetQuery(string name)
        {
            // The LEFT JOIN keeps lists whose principal_id matches no database principal; for
            // those, owner is null.
            return "SELECT\r\n  pl.name,\r\n  p.name AS owner\r\nFROM \r\n  sys.registered_search_property_lists AS pl WITH (NOLOCK)\r\nLEFT JOIN\r\n  sys.database_principals p WITH(NOLOCK) ON p.principal_id = pl.principal_id\r\nORDER BY pl.name";
        }
        public override void Read(IDataReader reader)
        {
            SqlSearchPropertyListModel sqlSearchPropertyListModel = new SqlSearchPropertyListModel(new ObjectModelName(this.Context.NameConverter, null), this.V9());
            base.Read(sqlSearchPropertyListModel, reader);
        }
    }
}
