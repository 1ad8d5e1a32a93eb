/*
 * Reads search properties for every registered search property list and assigns each group of
 * properties to its list model. Rows are ordered by list name, and Read collects properties into a
 * buffer for as long as the name stays the same. When the name changes, or when AfterFetch runs,
 * FlushProperties hands the buffer to the current list and starts a new one. For example, rows for
 * lists A, A and B give A two properties when the B row arrives, and give B one property in
 * AfterFetch.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace f36l
{
  internal class SearchPropertyListPropertiesFetchQuery : U36I
  {
    private IDescribeModelCollection propertyLists;
    private List<SqlSearchProperty> properties;
    /// <summary>
    /// Together with properties, this always describes the group now being built; the buffer
    /// belongs to this list until the next flush.
    /// </summary>
    private SqlSearchPropertyListModel currentList;
    private int propertyListIndex;

    public SearchPropertyListPropertiesFetchQuery()
      : base("Search Property List Properties")
    {
    }

    public override void BeforeFetch()
    {
      this.propertyLists = this.Context.GetCollection((IServerReader) this, DbObjectType.SearchPropertyList);
      base.BeforeFetch();
    }

    /// <summary>
    /// Needed for the last group, which no name change ever flushes.
    /// </summary>
    public override void AfterFetch()
    {
      this.FlushProperties();
      base.AfterFetch();
    }

    public override string GetQuery(string serverVersion)
    {
      // The ORDER BY on list name is what makes grouping by consecutive rows work; if rows for one
      // list came in two separate runs, the later flush would replace the earlier property list.
      return "SELECT\r\n  rpl.name as list_name,\r\n  rp.property_int_id,\r\n  rp.property_name,\r\n  rp.property_set_guid,\r\n  rp.property_description\r\nFROM \r\n  sys.registered_search_properties AS rp\r\nINNER JOIN\r\n  sys.registered_search_property_lists AS rpl ON rp.property_list_id = rpl.property_list_id\r\nORDER BY\r\n  rpl.name";
    }

    public override void Read(IDataReader reader)
    {
      int listNameOrdinal = reader.GetOrdinal("list_name");
      string name = reader.GetString(listNameOrdinal);
      // A new group starts on the first row, when currentList is still null, and on each change of
      // list name.
      if (this.currentList == null || ((DbObjectModel) this.currentList).Name != name)
      {
        this.FlushProperties();
        this.currentList = (SqlSearchPropertyListModel) e364.F369(this.propertyLists, name, ref this.propertyListIndex);
      }
      SqlSearchProperty sqlSearchProperty = new SqlSearchProperty();
      int descriptionOrdinal = reader.GetOrdinal("property_description");
      sqlSearchProperty.Description = reader.IsDBNull(descriptionOrdinal) ? null : reader.GetString(descriptionOrdinal);
      int intIdOrdinal = reader.GetOrdinal("property_int_id");
      sqlSearchProperty.IntId = reader.GetInt32(intIdOrdinal);
      int propertyNameOrdinal = reader.GetOrdinal("property_name");
      sqlSearchProperty.Name = reader.GetString(propertyNameOrdinal);
      int setGuidOrdinal = reader.GetOrdinal("property_set_guid");
      sqlSearchProperty.SetGuid = reader.GetGuid(setGuidOrdinal);
      this.properties.Add(sqlSearchProperty);
    }

    /// <summary>
    /// The buffer is handed over as it is and then replaced by a new list, so later rows never add
    /// to a list already given to a model; on the first call properties is null and nothing is
    /// assigned.
    /// </summary>
    private void FlushProperties()
    {
      if (this.properties != null)
      {
        this.currentList.SearchProperties = (IList<SqlSearchProperty>) this.properties;
      }
      this.properties = new List<SqlSearchProperty>();
    }
  }
}
