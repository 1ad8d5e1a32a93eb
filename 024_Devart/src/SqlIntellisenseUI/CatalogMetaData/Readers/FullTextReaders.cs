using System.Collections.Generic;
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace SqlIntellisenseUI.CatalogMetaData.Readers
{
    internal class FulltextCatalogReader : ProjectionReaderBase
    {
        public FulltextCatalogReader() : base("FulltextCatalog") { }

        public override string GetQuery(string backupDbName)
        {
            if (IsSqlAzureDatabase())
            {
                return
@"SELECT
  fc.[name],
  fc.is_accent_sensitivity_on AS accent_sensitivity,
  fc.[path],
  fc.is_default,
  p.name as owner,
  ds.[name] AS filegroup
FROM sys.fulltext_catalogs fc
LEFT JOIN sys.data_spaces ds ON fc.data_space_id = ds.data_space_id
LEFT JOIN sys.database_principals p ON fc.principal_id = p.principal_id
ORDER BY fc.[name]";
            }

            return
@"SELECT
  [name],
  [path]
FROM sysfulltextcatalogs AS fc
ORDER BY fc.[name]";
        }

        public override void Read(IDataReader reader)
        {
            var catalog = new SqlFullTextCatalogModel(new ObjectModelName(Context.NameConverter, null), GetServerInfo());
            Read(catalog, reader);

            catalog.InPath = ReadHelper.ReadAs<string>(reader, "path", null);

            if (IsSqlAzureDatabase())
            {
                catalog.AccentSensitivity = reader.GetBoolean(reader.GetOrdinal("accent_sensitivity"));
                catalog.IsDefault = reader.GetBoolean(reader.GetOrdinal("is_default"));
                catalog.FileGroup = ReadHelper.ReadAs<string>(reader, "filegroup", null);
            }
        }
    }

    internal class FulltextIndexColumnsReader : TableCollectionReaderBase
    {
        private readonly DbObjectType _parentObjectType;

        public FulltextIndexColumnsReader(DbObjectType parent) : base(parent | DbObjectType.Index, "FulltextIndexColumns_" + parent.ToString())
        {
            _parentObjectType = parent;
        }

        public override string GetQuery(string backupDbName)
        {
            if (IsAzure())
                throw new NotSupportedException();

            return string.Format(IsSqlAzureDatabase() ? Format(
@"SELECT
  SCHEMA_NAME(objects.schema_id) AS schema_name,
  objects.name AS parent_name,
  fullTextColumns.[name] AS column_name,
  index_columns.language_id AS language,
#if(is_2012)#
  index_columns.statistical_semantics,
#endif#
  columns.[name] AS type_column_name
FROM sys.fulltext_index_columns AS index_columns
JOIN sys.columns AS fullTextColumns
  ON index_columns.column_id = fullTextColumns.column_id AND index_columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.objects AS objects
  ON fullTextColumns.[object_id] = objects.[object_id]
LEFT JOIN sys.columns AS columns
  ON columns.column_id = index_columns.type_column_id
  AND columns.[object_id] = fullTextColumns.[object_id]
JOIN sys.schemas AS schemas ON schemas.schema_id = objects.schema_id
WHERE
#if(is_backup)#
  RTRIM(objects.type) IN ({0})
#else#
  objects.type IN ({0})
#endif#
ORDER BY schemas.name, objects.name",
        new KeyValuePair<string, object>("is_2012", Is2012()), new KeyValuePair<string, object>("is_backup", IsBackup()))
    :
@"SELECT
  USER_NAME(tbl.uid) AS schema_name,
  tbl.name AS parent_name,
  cols.name AS column_name,
  cols.[language],
  type_cols.name AS type_column_name
FROM sysindexes AS si
JOIN sysobjects AS tbl ON si.id = tbl.id
JOIN dbo.syscolumns AS cols
    ON COLUMNPROPERTY(si.id, cols.name, 'IsFulltextIndexed') <> 0 AND cols.id = si.id
LEFT JOIN dbo.syscolumns AS type_cols
    ON COLUMNPROPERTY(si.id, type_cols.name, 'IsTypeForFullTextBlob') <> 0 AND type_cols.id = si.id
WHERE
  INDEXPROPERTY(si.id, si.name, 'IsFulltextKey') <> 0
  AND tbl.type = {0}
ORDER BY schema_name, tbl.name", GetTypeStringForSysTables(_parentObjectType));
        }

        public override void Read(IDataReader reader)
        {
            var schema = reader.GetString(reader.GetOrdinal("schema_name"));
            var parent = reader.GetString(reader.GetOrdinal("parent_name"));
            var tableName = parent;

            IDbObjectModel index = TryGetChild(tableName, parent, schema);
            
            if (index == null)
            {
                index = TryGetTableForIndex(tableName, schema);
            }

            var fulltextIndex = (SqlFullTextIndexModel)index;

            var columnName = reader.GetString(reader.GetOrdinal("column_name"));
            var typeColumn = ReadHelper.ReadAs<string>(reader, "type_column_name", null);
            var language = Convert.ToString(reader.GetValue(reader.GetOrdinal("language")));
            var isStatisticalSemantics = false;

            if (Is2012())
            {
                isStatisticalSemantics = reader.GetBoolean(reader.GetOrdinal("statistical_semantics"));
            }

            var columnRef = CreateReference(index, columnName, DbObjectType.Column, DbObjectReferenceType.FullTextIndexColumn);
            IDbObjectReference typeColumnRef = null;

            if (!string.IsNullOrEmpty(typeColumn))
            {
                typeColumnRef = CreateReference(index, typeColumn, DbObjectType.Column, DbObjectReferenceType.FullTextTypeColumn);
            }

            var columnDetails = new FullTextIndexColumnDetails(columnRef, typeColumnRef, language, isStatisticalSemantics);
            fulltextIndex.ColumnsDetails.Add(columnDetails);
        }
    }

    internal class FulltextIndexReader : TableCollectionReaderBase
    {
        public FulltextIndexReader(DbObjectType parentType) : base(parentType, parentType.ToString() + "FulltextIndex") { }

        public override string GetQuery(string backupDbName)
        {
            if (IsAzure())
                throw new NotSupportedException();

            return string.Format(IsSqlAzureDatabase() ? Format(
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
new KeyValuePair<string, object>("is_2008", Is2008()), new KeyValuePair<string, object>("is_2012", Is2012()),
new KeyValuePair<string, object>("is_backup", IsBackup()))
    :
@"SELECT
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
ORDER BY USER_NAME(tbl.uid), tbl.name", GetTypeStringForSysTables(ParentType));
        }

        public override void Read(IDataReader reader)
        {
            var index = new SqlFullTextIndexModel(new ObjectModelName(Context.NameConverter, null), GetServerInfo());

            var indexName = reader.GetString(reader.GetOrdinal("index_name"));
            var schema = reader.GetString(reader.GetOrdinal("schema_name"));
            var parentName = index.Name = reader.GetString(reader.GetOrdinal("parent_name"));

            var catalogName = reader.GetString(reader.GetOrdinal("fulltext_catalog"));

            index.IndexState = reader.GetBoolean(reader.GetOrdinal("is_enabled")) ? IndexState.None : IndexState.Disabled;
            SetChangeTrackingState(reader, index);
            SetPopulationType(reader, index);

            index.AddReference(CreateReference(indexName, DbObjectType.Index, DbObjectReferenceType.KeyIndex, GetServerInfo()));
            index.AddReference(CreateReference(catalogName, DbObjectType.FulltextCatalog, DbObjectReferenceType.Catalog, GetServerInfo()));

            if (Is2008())
            {
                if (Is2012())
                {
                    var plist = ReadHelper.ReadAs<string>(reader, "property_list", null);

                    if (!string.IsNullOrEmpty(plist))
                    {
                        index.SearchPropertyList = CreateReference(plist, DbObjectType.SearchPropertyList, DbObjectReferenceType.FulltextPropertyList);
                    }
                }

                var fileGroup = reader.GetString(reader.GetOrdinal("file_group"));
                index.AddReference(CreateReference(fileGroup, DbObjectType.FileGroup, DbObjectReferenceType.FileGroup, GetServerInfo()));

                SetStoplistState(reader, index);
            }

            AddChild(index, schema, parentName);
        }

        private void SetPopulationType(IDataReader reader, SqlFullTextIndexModel idx)
        {
            // crawl_type gives a letter; the older servers' TableFullTextPopulateStatus an integer.
            var type = Convert.ToString(reader.GetValue(reader.GetOrdinal("population_type")));

            switch (type)
            {
                case "F":
                case "1":
                    idx.CrawlType = PopulationType.Full;
                    break;
                case "I":
                case "2":
                    idx.CrawlType = PopulationType.Incremental;
                    break;
                case "U":
                case "3":
                case "4":
                    idx.CrawlType = PopulationType.Update;
                    break;
                case "P":
                case "5":
                    idx.CrawlType = PopulationType.Paused;
                    break;
            }
        }

        private static void SetChangeTrackingState(IDataReader reader, SqlFullTextIndexModel idx)
        {
            // A letter, or on the older servers the sum of the change tracking and background update flags.
            var state = Convert.ToString(reader.GetValue(reader.GetOrdinal("change_tracking_state"))).Trim();

            switch (state)
            {
                case "M":
                case "1":
                    idx.ChangeTrackingState = ChangeTracking.Manual;
                    break;
                case "A":
                case "2":
                    idx.ChangeTrackingState = ChangeTracking.Auto;
                    break;
                case "O":
                case "0":
                    idx.ChangeTrackingState = ChangeTracking.Off;
                    break;
            }
        }

        private void SetStoplistState(IDataReader reader, SqlFullTextIndexModel index)
        {
            var value = reader.GetInt32(reader.GetOrdinal("stoplist_value"));

            switch (value)
            {
                case -1:
                    index.StoplistState = StoplistLocation.Off;
                    break;
                case 0:
                    index.StoplistState = StoplistLocation.System;
                    break;
                default:
                    index.StoplistState = StoplistLocation.Custom;
                    var stoplistName = ReadHelper.ReadAs<string>(reader, "stoplist_name", null);

                    if (!string.IsNullOrEmpty(stoplistName))
                    {
                        index.Stoplist = CreateReference(stoplistName, DbObjectType.FulltextStoplist, DbObjectReferenceType.FullTextIndexStoplist);
                    }
                    break;
            }
        }
    }

    internal class FulltextStoplistReader : ProjectionReaderBase
    {
        public FulltextStoplistReader() : base("FulltextStoplist") { }

        public override string GetQuery(string backupDbName)
        {
            if (Is2008())
            {
                return
@"SELECT
  sl.name,
  principals.name AS owner
FROM sys.fulltext_stoplists AS sl
INNER JOIN sys.database_principals AS principals ON principals.principal_id = sl.principal_id
ORDER BY sl.name";
            }

            throw new NotSupportedException();
        }

        public override void Read(IDataReader reader)
        {
            var stoplist = new SqlFullTextStoplistModel(new ObjectModelName(Context.NameConverter, null), GetServerInfo());
            base.Read(stoplist, reader);
        }
    }

    internal class FullTextStopwordReader : SqlReaderBase
    {
        private IDescribeModelCollection _stoplists;
        private List<SqlFullTextStopword> _currentStopwords;
        private int _currentStopListIndex;
        private string _currentStoplistName;
        
        public FullTextStopwordReader() : base("FullTextStopword") { }

        public override void AfterFetch()
        {
            base.AfterFetch();

            if (_stoplists?.Count > 0)
            {
                FlushStopwords();
            }
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            _stoplists = Context.GetCollection(this, DbObjectType.FulltextStoplist);
            _currentStopwords = new List<SqlFullTextStopword>();
        }

        public override string GetQuery(string backupDbName)
        {
            if (Is2008())
            {
                return
                    @"SELECT
  sl.name,
  sw.stopword,
  sw.language_id as lang
FROM sys.fulltext_stopwords AS sw
INNER JOIN sys.fulltext_stoplists AS sl ON sl.stoplist_id = sw.stoplist_id
ORDER BY sl.name, sw.language_id, sw.stopword";
            }
            throw new NotSupportedException();
        }

        public override void Read(IDataReader reader)
        {
            var stoplistName = reader.GetString(reader.GetOrdinal("name"));

            // fetch has been sorted by Stoplist, so we can append all stopwords to a stoplist, then flush out the array each time
            // the stoplistname changes, collecting the stopwords with the current stopword.
            if (stoplistName != _currentStoplistName)
            {
                FlushStopwords();
            }

            _currentStoplistName = stoplistName;

            _currentStopwords.Add(new SqlFullTextStopword
                {
                    Word = reader.GetString(reader.GetOrdinal("stopword")),
                    Language = reader.GetInt32(reader.GetOrdinal("lang"))
                });
        }

        private void FlushStopwords()
        {
            // flush the last fetched stoplist.
            var stoplist = ReadHelper.GetByName(_stoplists, _currentStoplistName, ref _currentStopListIndex) as SqlFullTextStoplistModel;

            if (stoplist != null)
            {
                stoplist.Stopwords.AddRange(_currentStopwords);
            }

            _currentStopwords.Clear();
        }
    }
}
