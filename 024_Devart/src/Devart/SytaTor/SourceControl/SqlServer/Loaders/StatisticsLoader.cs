/*
 * Creates statistics models and adds each one to its parent object, for the parent type given at
 * construction. The query and the columns read depend on server version. The 2008 and 2014 blocks
 * in the query must line up with the IsSql2008OrLater and IsSql2014OrLater checks in Read, or the
 * reader will look up columns that are not there.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class StatisticsLoader : ChildObjectLoader
	{
		/// <summary>
		/// Putting the parent type in the loader name keeps one query name per parent type.
		/// </summary>
		public StatisticsLoader(DbObjectType parentType)
			: base(parentType, "Statistics_" + ((object)parentType).ToString())
		{
		}

		public override string GetQuery(string loaderName)
		{
			// The pre-2005 text reads auto-created statistics too, flagged by is_auto. It has no
			// last_updated, filter or incremental columns.
			string text = "SELECT\r\n  USER_NAME(o.uid) AS schema_name,\r\n  o.name AS parent_name,\r\n  s.name AS statistic_name,\r\n  CAST(s.status & 16777216 AS bit) AS no_recompute,\r\n  INDEXPROPERTY(s.id, s.name, 'IsStatistics') AS is_user_created,\r\n  INDEXPROPERTY(s.id, s.name, 'IsAutoStatistics') AS is_auto\r\nFROM\r\n  dbo.sysobjects AS o\r\nINNER JOIN\r\n  dbo.sysindexes AS s\r\n  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)\r\nWHERE RTRIM(o.type) = {0}\r\nORDER BY USER_NAME(o.uid), o.name, s.name";
			if (IsSql2005OrLater())
			{
				// PrepareText keeps the filter_definition and is_incremental columns only for the
				// matching server versions.
				text = PrepareText("SELECT\r\n    schema_name\r\n  , o.name AS parent_name\r\n  , s.name AS statistic_name\r\n  , s.no_recompute AS no_recompute\r\n  , s.user_created AS is_user_created\r\n  , STATS_DATE(s.object_id, s.stats_id) AS last_updated\r\n#if(is_2008)#\r\n  , s.filter_definition AS filter_definition\r\n#endif#\r\n#if(is_2014)#\r\n  , s.is_incremental\r\n#endif#\r\nFROM (\r\n  SELECT\r\n      object_id\r\n    , name\r\n    , SCHEMA_NAME(schema_id) AS schema_name\r\n  FROM sys.objects\r\n  WHERE is_ms_shipped = 0 AND RTRIM(type) = {0}\r\n  ) o\r\nJOIN sys.stats s ON s.object_id = o.object_id\r\nWHERE s.auto_created = 0\r\nORDER BY schema_name, o.name, s.name", new KeyValuePair<string, object>[2]
				{
					Is2008Parameter(),
					Is2014Parameter()
				});
			}
			// {0} is filled with the parent type's object type code after any conditional blocks
			// are resolved.
			return string.Format(text, ServerObjectLoader.GetObjectTypeCode(ParentType));
		}

		public override void Read(IDataReader dr)
		{
			SqlStatisticsModel sqlStatisticsModel = new SqlStatisticsModel(new ObjectModelName(Context.NameConverter, null), CreateInformation());
			string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
			string parentName = dr.GetString(dr.GetOrdinal("parent_name"));
			sqlStatisticsModel.Name = dr.GetString(dr.GetOrdinal("statistic_name"));
			sqlStatisticsModel.IsNorecompute = dr.GetBoolean(dr.GetOrdinal("no_recompute"));
			// Statistics not created by a user count as system ones.
			sqlStatisticsModel.IsSystem = !System.Convert.ToBoolean(dr.GetValue(dr.GetOrdinal("is_user_created")));
			// Before 2005 there is no date column, but auto statistics also count as system ones.
			// For example, is_user_created 1 with is_auto 1 still gives IsSystem true.
			if (IsSql2005OrLater())
			{
				sqlStatisticsModel.LastUpdated = LoaderHelper.GetValue(dr, "last_updated", default(System.DateTime?));
			} else
			{
				((DbObjectModel)(object)sqlStatisticsModel).IsSystem = sqlStatisticsModel.IsSystem || System.Convert.ToBoolean(dr.GetValue(dr.GetOrdinal("is_auto")));
			}
			// filter_definition is null for unfiltered statistics and maps to a null predicate.
			if (IsSql2008OrLater())
			{
				sqlStatisticsModel.FilterPredicate = dr.IsDBNull(dr.GetOrdinal("filter_definition")) ? null : dr.GetString(dr.GetOrdinal("filter_definition"));
			}
			if (IsSql2014OrLater())
			{
				sqlStatisticsModel.IsIncremental = dr.GetBoolean(dr.GetOrdinal("is_incremental"));
			}
			// Parent lookup and registration go through the base class by schema and parent name.
			AddToParent(sqlStatisticsModel, schemaName, parentName);
		}
	}
}
