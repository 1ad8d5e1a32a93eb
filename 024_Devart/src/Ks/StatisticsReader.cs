/*
 * Reads statistics for one parent object type, building a SqlStatisticsModel per row and passing
 * it with its schema and parent names to aH. GetQuery picks either a pre-2005 query on sysindexes
 * or a templated query on sys.stats. Read must touch only the columns the chosen query produces,
 * so its version checks mirror the query's branches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Ks
{
	internal class StatisticsReader : aH
	{
		/// <summary>
		/// The reader name is 'Statistics_' followed by t's string form, giving each parent type
		/// its own name.
		/// </summary>
		public StatisticsReader(DbObjectType t) : base(t, string.Concat("Statistics_", t.ToString()))
		{
		}

		public override string GetQuery(string schemaName)
		{
			string str = "SELECT\r\n  USER_NAME(o.uid) AS schema_name,\r\n  o.name AS parent_name,\r\n  s.name AS statistic_name,\r\n  CAST(s.status & 16777216 AS bit) AS no_recompute,\r\n  INDEXPROPERTY(s.id, s.name, 'IsStatistics') AS is_user_created,\r\n  INDEXPROPERTY(s.id, s.name, 'IsAutoStatistics') AS is_auto\r\nFROM\r\n  dbo.sysobjects AS o WITH(NOLOCK)\r\nINNER JOIN\r\n  dbo.sysindexes AS s WITH(NOLOCK)\r\n  ON (s.indid > 0 AND indid < 255) AND (s.id = o.id)\r\nWHERE RTRIM(o.type) = {0}\r\nORDER BY USER_NAME(o.uid), o.name, s.name";
			if (this.Is2005OrGreater())
			{
				str = this.Tfr("SELECT\r\n    schema_name\r\n  , o.name AS parent_name\r\n  , s.name AS statistic_name\r\n  , s.no_recompute AS no_recompute\r\n  , s.user_created AS is_user_created\r\n  , STATS_DATE(s.object_id, s.stats_id) AS last_updated\r\n#if(is_2008)#\r\n  , s.filter_definition AS filter_definition\r\n#endif#\r\n#if(is_2014)#\r\n  , s.is_incremental\r\n#endif#\r\nFROM (\r\n  SELECT\r\n      object_id\r\n    , name\r\n    , SCHEMA_NAME(schema_id) AS schema_name\r\n  FROM sys.objects WITH (NOLOCK)\r\n  WHERE is_ms_shipped = 0 AND RTRIM(type) = {0}\r\n  ) o\r\nJOIN sys.stats s WITH(NOLOCK) ON s.object_id = o.object_id\r\nORDER BY schema_name, o.name, s.name", new KeyValuePair<string, object>[]
				{
					this.KO6(),
					this.UOv()
				});
			}
			// Both queries compare RTRIM(type) with {0}, which is filled from
			// ObjectReaderBase.eOy(this.Ct).
			return string.Format(str, ObjectReaderBase.eOy(this.Ct));
		}

		public override void Read(IDataReader d)
		{
			SqlStatisticsModel sqlStatisticsModel = new SqlStatisticsModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath());
			string str = d.GetString(d.GetOrdinal("schema_name"));
			string str1 = d.GetString(d.GetOrdinal("parent_name"));
			((DbObjectModel)sqlStatisticsModel).Name = d.GetString(d.GetOrdinal("statistic_name"));
			sqlStatisticsModel.IsNorecompute = d.GetBoolean(d.GetOrdinal("no_recompute"));
			((DbObjectModel)sqlStatisticsModel).IsSystem = !Convert.ToBoolean(d.GetValue(d.GetOrdinal("is_user_created")));
			if (!this.Is2005OrGreater())
			{
				((DbObjectModel)sqlStatisticsModel).IsSystem = ((DbObjectModel)sqlStatisticsModel).IsSystem || Convert.ToBoolean(d.GetValue(d.GetOrdinal("is_auto")));
			}
			else
			{
				sqlStatisticsModel.LastUpdated = VfO.vfu<DateTime?>(d, "last_updated", null);
			}
			// filter_definition comes only from the is_2008 template block, so hO5() must be false
			// whenever that block is dropped. AOd() and the is_2014 block for is_incremental pair
			// up the same way.
			if (this.hO5())
			{
				sqlStatisticsModel.FilterPredicate = d.IsDBNull(d.GetOrdinal("filter_definition")) ? null : d.GetString(d.GetOrdinal("filter_definition"));
			}
			if (this.AOd())
			{
				sqlStatisticsModel.IsIncremental = d.GetBoolean(d.GetOrdinal("is_incremental"));
			}
			this.aH(sqlStatisticsModel, str, str1);
		}
	}
}
