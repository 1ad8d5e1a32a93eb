/*
 * Fills spatial tessellation details into index models that are already in the context's
 * collection, rather than creating new models. BeforeFetch loads that collection for the
 * configured parent type. Each Read looks up the row's index through VfO.kf9, carrying
 * indexPosition from row to row. Rows whose index is missing, or is not a SqlSpatialIndexModel,
 * are ignored.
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
	internal class SpatialIndexPropertiesReader : ObjectReaderBase
	{
		/// <summary>
		/// Combined with DbObjectType.Index to choose which collection of index models to search.
		/// </summary>
		private readonly DbObjectType parentType;

		private IDescribeModelCollection indexes;

		/// <summary>
		/// Passed by ref to every lookup, so its value carries over between Read calls; BeforeFetch
		/// does not reset it.
		/// </summary>
		private int indexPosition;

		public SpatialIndexPropertiesReader(DbObjectType dbType) : base("SpatialIndexProperties")
		{
			this.parentType = dbType;
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			this.indexes = base.Context.GetCollection((IServerReader)this, this.parentType | DbObjectType.Index);
		}

		public override string GetQuery(string schemaName)
		{
			// Only indexes on sys.tables are returned, whatever parentType is. Missing
			// bounding-box values become 0 in SQL, before the 0d default in VfO.vfu applies.
			return "SELECT\r\n    s.name AS schema_name\r\n  , t.name AS parent_name\r\n  , si.name\r\n  , si.tessellation_scheme\r\n  , CAST(COALESCE(sit.bounding_box_xmax,0) AS float(53)) AS boundingbox_xmax\r\n  , CAST(COALESCE(sit.bounding_box_xmin,0) AS float(53)) AS boundingbox_xmin\r\n  , CAST(COALESCE(sit.bounding_box_ymax,0) AS float(53)) AS boundingbox_ymax\r\n  , CAST(COALESCE(sit.bounding_box_ymin,0) AS float(53)) AS boundingbox_ymin\r\n  , sit.level_1_grid_desc AS grid_level1\r\n  , sit.level_2_grid_desc AS grid_level2\r\n  , sit.level_3_grid_desc AS grid_level3\r\n  , sit.level_4_grid_desc AS grid_level4\r\n  , sit.cells_per_object\r\nFROM sys.spatial_indexes AS si WITH (NOLOCK)\r\nJOIN sys.spatial_index_tessellations AS sit WITH (NOLOCK) ON si.object_id = sit.object_id AND si.index_id = sit.index_id\r\nJOIN sys.tables AS t WITH (NOLOCK) ON si.object_id = t.object_id\r\nJOIN sys.schemas s WITH(NOLOCK) ON t.schema_id = s.schema_id\r\nORDER BY\r\n  schema_name, parent_name, si.name";
		}

		public override void Read(IDataReader d)
		{
			string str = d.GetString(d.GetOrdinal("schema_name"));
			string str1 = d.GetString(d.GetOrdinal("parent_name"));
			string str2 = d.GetString(d.GetOrdinal("name"));
			if (VfO.kf9(this.indexes, str, str1, str2, ref this.indexPosition) is SqlSpatialIndexModel modelByName)
			{
				modelByName.TesselationScheme = d.GetString(d.GetOrdinal("tessellation_scheme"));
				modelByName.XMax = VfO.vfu<double>(d, "boundingbox_xmax", 0d);
				modelByName.XMin = VfO.vfu<double>(d, "boundingbox_xmin", 0d);
				modelByName.YMax = VfO.vfu<double>(d, "boundingbox_ymax", 0d);
				modelByName.YMin = VfO.vfu<double>(d, "boundingbox_ymin", 0d);
				// The grid map is created, sized for four levels, only when absent. The indexer
				// assignments below overwrite existing entries instead of adding duplicates.
				if (modelByName.TesselationGrid == null)
				{
					modelByName.TesselationGrid = new Dictionary<string, string>(4);
				}
				modelByName.TesselationGrid["LEVEL_1"] = d.GetString(d.GetOrdinal("grid_level1"));
				modelByName.TesselationGrid["LEVEL_2"] = d.GetString(d.GetOrdinal("grid_level2"));
				modelByName.TesselationGrid["LEVEL_3"] = d.GetString(d.GetOrdinal("grid_level3"));
				modelByName.TesselationGrid["LEVEL_4"] = d.GetString(d.GetOrdinal("grid_level4"));
				modelByName.CellsPerObject = d.GetInt32(d.GetOrdinal("cells_per_object"));
			}
		}
	}
}
