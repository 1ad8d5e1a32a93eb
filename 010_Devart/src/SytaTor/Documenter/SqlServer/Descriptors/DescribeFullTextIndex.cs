using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using static SytaTor.Documenter.SqlServer.Descriptors.SqlUtils;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeFullTextIndex : DeHelper
  {
    public DescribeFullTextIndex(DbObjectType type) : base(type, $"{type.ToString()} Fulltext Index")
    {
    }

    public override string GetDescribeQuery(string schemaName)
    {
      if (IsAzureSynapse)
        throw new NotSupportedException();

      return string.Format(Is2008AndHigher()
        ? TransformQueryRawSql(
          @"SELECT
  o.name AS parent_name
, SCHEMA_NAME(o.schema_id) AS schema_name
, i.name AS index_name
, fi.is_enabled AS is_enabled
, fi.change_tracking_state AS change_tracking_state
, fi.crawl_type AS population_type
, fc.name AS fulltext_catalog
#if(is_2008)#
, COALESCE(fi.stoplist_id, -1) AS stoplist_value
, fs.name AS stoplist_name
#if(is_2012)#
, rspl.name AS property_list
#endif#
, ds.name AS file_group
#endif#
FROM sys.fulltext_indexes fi
JOIN sys.objects o ON fi.object_id = o.object_id
JOIN sys.indexes i ON o.object_id = i.object_id AND fi.unique_index_id = i.index_id
JOIN sys.fulltext_catalogs fc ON fi.fulltext_catalog_id = fc.fulltext_catalog_id
#if(is_2008)#
LEFT JOIN sys.fulltext_stoplists fs ON fi.stoplist_id <> 0 AND fi.stoplist_id = fs.stoplist_id
#if(is_2012)#
LEFT JOIN sys.registered_search_property_lists rspl ON fi.property_list_id = rspl.property_list_id
#endif#
JOIN sys.data_spaces ds ON fi.data_space_id = ds.data_space_id
#endif#
WHERE
#if(is_backup)#
  RTRIM(o.type) IN ({0})
#else#
  o.type IN ({0})
#endif#
ORDER BY schema_name, o.name",
          Is2008Parameter(), Is2012Parameter(), IsBackupParameter())
        : @"SELECT
  USER_NAME(tbl.uid) AS schema_name,
  tbl.name AS parent_name,
  CAST(OBJECTPROPERTY(tbl.id,'TableHasActiveFulltextIndex') AS bit) AS is_enabled,
  cat.name AS fulltext_catalog,
  OBJECTPROPERTY(tbl.id, 'TableFullTextPopulateStatus') AS population_type,
  COALESCE(OBJECTPROPERTY(tbl.id,'TableFullTextBackgroundUpdateIndexOn'), 0) + COALESCE(OBJECTPROPERTY(tbl.id,'TableFullTextChangeTrackingOn'), 0) AS [change_tracking_state],
  si.name AS index_name
FROM
  dbo.sysobjects AS tbl
  INNER JOIN sysfulltextcatalogs AS cat ON (cat.ftcatid = OBJECTPROPERTY(tbl.id, 'TableFullTextCatalogId')) AND (1=CAST(OBJECTPROPERTY(tbl.id, 'TableFullTextCatalogId') AS bit))
  INNER JOIN sysindexes AS si ON si.id = tbl.id and INDEXPROPERTY(tbl.id, si.name, 'IsFulltextKey') <> 0
WHERE tbl.type = {0}
ORDER BY USER_NAME(tbl.uid), tbl.name", PreTransform(_type));
    }

    public override void Read(IDataReader reader)
    {
      var e = new SqlFullTextIndexModel(new ObjectModelName(Context.NameConverter, null),
        GetObjectContainer());

      var indexName = reader.GetString(reader.GetOrdinal("index_name"));
      var schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
      var parentName = e.Name = reader.GetString(reader.GetOrdinal("parent_name"));
      var fulltextCatalog = reader.GetString(reader.GetOrdinal("fulltext_catalog"));

      e.IndexState = reader.GetBoolean(reader.GetOrdinal("is_enabled"))
        ? IndexState.Active
        : IndexState.Inactive;

      ReadChangeTracking(reader, e);

      ReadPopulationType(reader, e);

      e.AddReference(GetReference(indexName, DbObjectType.Index, DbObjectReferenceType.TextIndexReference,
        GetObjectContainer()));
      e.AddReference(GetReference(fulltextCatalog, DbObjectType.FulltextCatalog,
        DbObjectReferenceType.FulltextCatalogReference, GetObjectContainer()));

      // Read these fields only for 2008 and higher 
      if (Is2008AndHigher())
      {
        if (Is2012AndHigher())
        {
          var propertyList = reader.GetField<string>("property_list", null);
          if (!string.IsNullOrEmpty(propertyList))
            e.SearchPropertyList = GetReference(propertyList, DbObjectType.SearchPropertyList,
              DbObjectReferenceType.PropertyListReference);
        }

        var fileGroup = reader.GetString(reader.GetOrdinal("file_group"));
        e.AddReference(GetReference(fileGroup, DbObjectType.FileGroup,
          DbObjectReferenceType.FileGroupReference, GetObjectContainer()));

        ReadStopList(reader, e);
      }

      AddModelToCollection(e, schemaName, parentName);
    }

    private void ReadPopulationType(IDataReader reader, SqlFullTextIndexModel model)
    {
      // crawl_type gives a letter; the older servers' TableFullTextPopulateStatus an integer.
      string populationType = Convert.ToString(reader.GetValue(reader.GetOrdinal("population_type")));
      switch (populationType)
      {
        case "F":
        case "1":
          model.CrawlType = PopulationType.Full;
          break;
        case "I":
        case "2":
          model.CrawlType = PopulationType.Incremental;
          break;
        case "U":
        case "3":
        case "4":
          model.CrawlType = PopulationType.Update;
          break;
        case "P":
        case "5":
          model.CrawlType = PopulationType.Paused;
          break;
      }
    }

    private void ReadChangeTracking(IDataReader reader, SqlFullTextIndexModel model)
    {
      // A letter, or on the older servers the sum of the change tracking and background update flags.
      var val = Convert.ToString(reader.GetValue(reader.GetOrdinal("change_tracking_state"))).Trim();
      switch (val)
      {
        case "M":
        case "1":
          model.ChangeTrackingState = ChangeTracking.Manual;
          break;
        case "A":
        case "2":
          model.ChangeTrackingState = ChangeTracking.Auto;
          break;
        case "O":
        case "0":
          model.ChangeTrackingState = ChangeTracking.Off;
          break;
      }
    }

    private void ReadStopList(IDataReader reader, SqlFullTextIndexModel model)
    {
      var stoplistValue = reader.GetInt32(reader.GetOrdinal("stoplist_value"));
      if (stoplistValue != -1)
      {
        if (stoplistValue != 0)
          model.StoplistState = StoplistLocation.Custom;
        else
          model.StoplistState = StoplistLocation.System;
      }
      else
        model.StoplistState = StoplistLocation.Off;
      var stoplistName = reader.GetField<string>("stoplist_name", null);
      if (!string.IsNullOrEmpty(stoplistName))
      {
        model.Stoplist = GetReference(stoplistName, DbObjectType.FulltextStoplist,
          DbObjectReferenceType.StopListReference);
      }
    }
  }
}
