/*
 * Fills the SearchProperties of existing search property list models from one query of registered
 * search properties. BeforeFetch must run first to load the list collection. Read then gathers
 * consecutive rows for the same list into a pending list and moves it onto the list model whenever
 * the list name changes. AfterFetch stores the last group.
 */
namespace vA
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.SqlServer;
    using Devart.SytaTor.Repository;
    using System.Collections.Generic;
    using System.Data;
    internal class SearchPropertyListPropertiesReader : xi
    {
        /// <summary>
        /// Search property list models fetched in BeforeFetch; Read looks up each list by name
        /// here.
        /// </summary>
        private IDescribeModelCollection searchPropertyLists;
        /// <summary>
        /// Properties gathered for currentList that have not yet been stored on it. It stays null
        /// until the first flush.
        /// </summary>
        private List<SqlSearchProperty> properties;
        /// <summary>
        /// List model that the pending properties belong to. It is null before the first row.
        /// </summary>
        private SqlSearchPropertyListModel currentList;
        /// <summary>
        /// Passed by ref to yV.cK on every lookup, so its value carries over from one row to the
        /// next.
        /// </summary>
        private int listIndex;
        public SearchPropertyListPropertiesReader()
            : base("Search Property List Properties")
        {
        }
        public override void BeforeFetch()
        {
            // The collection must exist before any Read call, because Read looks up list models in
            // it.
            this.searchPropertyLists = this.Context.GetCollection(this, DbObjectType.SearchPropertyList);
            base.BeforeFetch();
        }
        public override void AfterFetch()
        {
            // Needed because Read stores a list's properties only when the next list begins.
            // Without this call the last list would never receive its properties.
            this.FlushProperties();
            base.AfterFetch();
        }
        public override string GetQuery(string name)
        {
            // Ordering by list name keeps all rows of one list together. If a list's rows were
            // split, that list would be flushed twice and the second assignment would replace the
            // first.
            return "SELECT\r\n  rpl.name as list_name,\r\n  rp.property_int_id,\r\n  rp.property_name,\r\n  rp.property_set_guid,\r\n  rp.property_description\r\nFROM \r\n  sys.registered_search_properties AS rp WITH (NOLOCK)\r\nINNER JOIN\r\n  sys.registered_search_property_lists AS rpl WITH (NOLOCK) ON rp.property_list_id = rpl.property_list_id\r\nORDER BY\r\n  rpl.name";
        }
        public override void Read(IDataReader reader)
        {
            string listName = reader.GetString(reader.GetOrdinal("list_name"));
            // Example: rows for lists A, A, B. The first A row flushes nothing, since properties
            // is still null, and looks up A. The second A row only adds to the pending list. The B
            // row flushes [A1, A2] onto A and looks up B. AfterFetch then flushes [B1] onto B.
            if (this.currentList == null || this.currentList.Name != listName)
            {
                this.FlushProperties();
                this.currentList = (SqlSearchPropertyListModel)yV.cK(this.searchPropertyLists, listName, ref this.listIndex);
            }
            SqlSearchProperty sqlSearchProperty = new SqlSearchProperty();
            sqlSearchProperty.Description = reader.IsDBNull(reader.GetOrdinal("property_description")) ? null : reader.GetString(reader.GetOrdinal("property_description"));
            sqlSearchProperty.IntId = reader.GetInt32(reader.GetOrdinal("property_int_id"));
            sqlSearchProperty.Name = reader.GetString(reader.GetOrdinal("property_name"));
            sqlSearchProperty.SetGuid = reader.GetGuid(reader.GetOrdinal("property_set_guid"));
            this.properties.Add(sqlSearchProperty);
        }
        private void FlushProperties()
        {
            // The null check covers the first flush, which comes before any list has been found.
            // After that, properties is never null, so an AfterFetch with no rows read assigns
            // nothing.
            if (this.properties != null)
                this.currentList.SearchProperties = this.properties;
            this.properties = new List<SqlSearchProperty>();
        }
    }
}
