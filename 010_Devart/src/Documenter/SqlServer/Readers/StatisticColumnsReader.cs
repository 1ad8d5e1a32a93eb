using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace Documenter.SqlServer.Readers
{
    internal class StatisticColumnsReader : ServerObjectReader
    {
        private readonly DbObjectType dataContainer;
        private IDescribeModelCollection statistics;
        private int statisticIndex;

        public StatisticColumnsReader(DbObjectType dataContainer)
            : base("Statistics Columns of " + dataContainer.ToString())
        {
            this.dataContainer = dataContainer;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            statistics = Context.GetCollection(this, dataContainer | DbObjectType.Statistic);
        }

        public override string GetQuery(string user)
        {
            string query = @"SELECT
    USER_NAME(o.uid) AS schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name column_name
FROM
  dbo.sysobjects AS o WITH(NOLOCK)
INNER JOIN
  dbo.sysindexes AS s WITH(NOLOCK)
  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)
INNER JOIN
  dbo.sysindexkeys AS ik WITH(NOLOCK)
  ON ik.indid = CAST(s.indid AS int) AND ik.id = s.id
INNER JOIN
  dbo.syscolumns AS c WITH(NOLOCK)
  ON c.id = ik.id and c.colid = ik.colid
WHERE OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND RTRIM(o.type) = {0}
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  c.colid";
            if (IsServer2005OrHigher())
            {
                query = ExtSqlCompiler(
                    @"SELECT
    schema_name
  , o.name AS object_name
  , s.name AS statistic_name
  , c.name AS column_name
FROM (
  SELECT 
      object_id
    , name
    , SCHEMA_NAME(schema_id) AS schema_name
  FROM sys.objects o WITH (NOLOCK)
  WHERE is_ms_shipped = 0
#if(is_backup)#
    AND RTRIM(type) = {0}
#else#
    AND type = {0}
#endif#
  ) o
JOIN sys.stats s WITH(NOLOCK) ON s.object_id = o.object_id
JOIN sys.stats_columns sc WITH(NOLOCK) ON sc.stats_id = s.stats_id AND sc.object_id = s.object_id
JOIN sys.columns c WITH(NOLOCK) ON o.object_id = c.object_id AND c.column_id = sc.column_id
ORDER BY
  schema_name,
  object_name,
  statistic_name,
  sc.stats_column_id", GetCondition());
            }
            return string.Format(query, GetIdentifier(dataContainer));
        }

        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string objectName = reader.GetString(reader.GetOrdinal("object_name"));
            string statisticName = reader.GetString(reader.GetOrdinal("statistic_name"));
            string columnName = reader.GetString(reader.GetOrdinal("column_name"));
            var model = statistics.Find2(schemaName, objectName, statisticName, ref statisticIndex);
            if (model != null)
            {
                AddReference(model, columnName, DbObjectType.Column, "TargetColumns");
            }
        }
    }
}
