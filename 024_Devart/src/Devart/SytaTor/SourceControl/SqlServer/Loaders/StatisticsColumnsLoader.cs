/*
 * Adds column references to statistics that an earlier pass created. BeforeFetch takes the
 * statistics collection for the configured parent type. Each row, one per column of a statistic,
 * finds its statistic by schema, object and statistic name and adds an IndexKey reference to the
 * column. The query is chosen by server version.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class StatisticsColumnsLoader : ServerObjectLoader
	{
		private readonly DbObjectType parentType;

		private IDescribeModelCollection statisticsModels;

		private int statisticsIndex;

		/// <summary>
		/// Including the parent type in the loader name gives each parent type its own query name.
		/// </summary>
		public StatisticsColumnsLoader(DbObjectType parentType)
			: base("StatisticsColumns_" + ((object)parentType).ToString())
		{
			this.parentType = parentType;
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			// Must run before Read, which searches this collection.
			statisticsModels = Context.GetCollection(this, parentType | DbObjectType.Statistic);
		}

		public override string GetQuery(string loaderName)
		{
			// Pre-2005 text built on sysindexes entries with indid 1 to 254. Because string.Format
			// runs over this text, any literal brace added to it must be doubled.
			string text = "SELECT\r\n    USER_NAME(o.uid) AS schema_name\r\n  , o.name AS object_name\r\n  , s.name AS statistic_name\r\n  , c.name column_name\r\nFROM\r\n  dbo.sysobjects AS o\r\nINNER JOIN\r\n  dbo.sysindexes AS s\r\n  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)\r\nINNER JOIN\r\n  dbo.sysindexkeys AS ik\r\n  ON ik.indid = CAST(s.indid AS int) AND ik.id = s.id\r\nINNER JOIN\r\n  dbo.syscolumns AS c\r\n  ON c.id = ik.id and c.colid = ik.colid\r\nWHERE OBJECTPROPERTY(o.id, 'IsMSShipped') = 0 AND RTRIM(o.type) = {0}\r\nORDER BY\r\n  schema_name,\r\n  object_name,\r\n  statistic_name,\r\n  c.colid";
			if (IsSql2005OrLater())
			{
				// The 2005+ text leaves out auto-created statistics and, through the is_backup
				// block, chooses between comparing RTRIM(type) and type.
				text = PrepareText("SELECT\r\n    schema_name\r\n  , o.name AS object_name\r\n  , s.name AS statistic_name\r\n  , c.name AS column_name\r\nFROM (\r\n  SELECT \r\n      object_id\r\n    , name\r\n    , SCHEMA_NAME(schema_id) AS schema_name\r\n  FROM sys.objects o\r\n  WHERE is_ms_shipped = 0\r\n#if(is_backup)#\r\n    AND RTRIM(type) = {0}\r\n#else#\r\n    AND type = {0}\r\n#endif#\r\n  ) o\r\nJOIN sys.stats s ON s.object_id = o.object_id\r\nJOIN sys.stats_columns sc ON sc.stats_id = s.stats_id AND sc.object_id = s.object_id\r\nJOIN sys.columns c ON o.object_id = c.object_id AND c.column_id = sc.column_id\r\nWHERE\r\n  s.auto_created = 0\r\nORDER BY\r\n  schema_name,\r\n  object_name,\r\n  statistic_name,\r\n  sc.stats_column_id", new KeyValuePair<string, object>[1] { IsBackupParameter() });
			}
			// For example, if GetObjectTypeCode returns 'U', {0} becomes that code in both query
			// variants.
			return string.Format(text, ServerObjectLoader.GetObjectTypeCode(parentType));
		}

		public override void Read(IDataReader dr)
		{
			string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
			string objectName = dr.GetString(dr.GetOrdinal("object_name"));
			string statisticName = dr.GetString(dr.GetOrdinal("statistic_name"));
			string columnName = dr.GetString(dr.GetOrdinal("column_name"));
			// Rows are ordered by schema, object, statistic and column position, so references are
			// added in key order. A statistic with no model is skipped.
			IDbObjectModel dbObjectModel = LoaderHelper.FindChildModel(statisticsModels, schemaName, objectName, statisticName, ref statisticsIndex);
			if (dbObjectModel != null)
			{
				AddModelReference(dbObjectModel, columnName, DbObjectType.Column, DbObjectReferenceType.IndexKey);
			}
		}
	}
}
