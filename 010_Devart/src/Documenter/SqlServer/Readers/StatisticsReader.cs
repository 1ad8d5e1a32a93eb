using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;

namespace Documenter.SqlServer.Readers
{
    internal class StatisticsReader : ChildObjectReader
    {
        public StatisticsReader(DbObjectType dataContainer)
            : base(dataContainer, "Statistics of " + dataContainer.ToString())
        {

        }

        public override string GetQuery(string user)
        {
            string query = @"SELECT
  USER_NAME(o.uid) AS schema_name,
  o.name AS parent_name,
  s.name AS statistic_name,
  CAST(s.status & 16777216 AS bit) AS no_recompute,
  CAST(INDEXPROPERTY(s.id, s.name, 'IsStatistics') AS bit) AS is_user_created,
  CAST(INDEXPROPERTY(s.id, s.name, 'IsAutoStatistics') AS bit) AS is_auto
FROM
  dbo.sysobjects AS o WITH(NOLOCK)
INNER JOIN
  dbo.sysindexes AS s WITH(NOLOCK)
  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)
WHERE RTRIM(o.type) = {0}
ORDER BY USER_NAME(o.uid), o.name, s.name";
            if (IsServer2005OrHigher())
            {
                query = ExtSqlCompiler(
                    @"SELECT
    schema_name
  , o.name AS parent_name
  , s.name AS statistic_name
  , s.no_recompute AS no_recompute
  , s.user_created AS is_user_created
  , STATS_DATE(s.object_id, s.stats_id) AS last_updated
#if(is_2008)#
  , s.filter_definition AS filter_definition
#endif#
#if(is_2014)#
  , s.is_incremental
#endif#
FROM (
  SELECT
      object_id
    , name
    , SCHEMA_NAME(schema_id) AS schema_name
  FROM sys.objects WITH (NOLOCK)
  WHERE is_ms_shipped = 0 AND RTRIM(type) = {0}
  ) o
JOIN sys.stats s WITH(NOLOCK) ON s.object_id = o.object_id
ORDER BY schema_name, o.name, s.name",
                    GetIs2008Condition(),
                    GetIs2014Condition()
                );
            }
            return string.Format(query, GetIdentifier(parentType));
        }

        public override void Read(IDataReader reader)
        {
            var model = new SqlStatisticsModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), CreateSource());
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string parentName = reader.GetString(reader.GetOrdinal("parent_name"));
            model.Name = reader.GetString(reader.GetOrdinal("statistic_name"));
            model.IsNorecompute = reader.GetBoolean(reader.GetOrdinal("no_recompute"));
            model.IsSystem = !reader.GetBoolean(reader.GetOrdinal("is_user_created"));
            if (IsServer2005OrHigher())
            {
                model.LastUpdated = reader.GetValueOrDefault<System.DateTime?>("last_updated", null);
            }
            else
            {
                model.IsSystem = model.IsSystem || reader.GetBoolean(reader.GetOrdinal("is_auto"));
            }
            if (IsServer2008OrHigher())
            {
                model.FilterPredicate = reader.GetValueOrDefault<string>("filter_definition", null);
            }
            if (IsSupportsIncrementalStats())
            {
                model.IsIncremental = reader.GetBoolean(reader.GetOrdinal("is_incremental"));
            }
            Read(model, schemaName, parentName);
        }
    }
}
