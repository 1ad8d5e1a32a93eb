/*
 * Fills tessellation settings into spatial index models that an earlier pass created. BeforeFetch
 * takes the index collection for the configured area. Each row locates its index by schema, table
 * and index name, and the loader then copies the scheme, the bounding box, the four grid levels
 * and cells per object. Rows whose model is missing, or is not a spatial index, change nothing.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class SpatialIndexPropertiesLoader : ServerObjectLoader
	{
		/// <summary>
		/// Combined with DbObjectType.Index to choose which index collection BeforeFetch retrieves.
		/// </summary>
		private readonly DbObjectType areaSpecificIndexType;

		private IDescribeModelCollection indexModels;

		/// <summary>
		/// Passed by ref to FindChildModel, so the position carries over between rows.
		/// </summary>
		private int indexPosition;

		public SpatialIndexPropertiesLoader(DbObjectType areaSpecificSpatialIndexType)
			: base("SpatialIndexProperties")
		{
			areaSpecificIndexType = areaSpecificSpatialIndexType;
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			// Must run before Read, which searches this collection.
			indexModels = Context.GetCollection(this, areaSpecificIndexType | DbObjectType.Index);
		}

		public override string GetQuery(string loaderName)
		{
			// Only indexes on tables are returned because the query joins sys.tables. Null
			// bounding-box values become 0 and are cast to float(53), so they read back as double.
			return "SELECT\r\n    s.name AS schema_name\r\n  , t.name AS parent_name\r\n  , si.name\r\n  , si.tessellation_scheme\r\n  , CAST(COALESCE(sit.bounding_box_xmax,0) AS float(53)) AS boundingbox_xmax\r\n  , CAST(COALESCE(sit.bounding_box_xmin,0) AS float(53)) AS boundingbox_xmin\r\n  , CAST(COALESCE(sit.bounding_box_ymax,0) AS float(53)) AS boundingbox_ymax\r\n  , CAST(COALESCE(sit.bounding_box_ymin,0) AS float(53)) AS boundingbox_ymin\r\n  , sit.level_1_grid_desc AS grid_level1\r\n  , sit.level_2_grid_desc AS grid_level2\r\n  , sit.level_3_grid_desc AS grid_level3\r\n  , sit.level_4_grid_desc AS grid_level4\r\n  , sit.cells_per_object\r\nFROM sys.spatial_indexes AS si\r\nJOIN sys.spatial_index_tessellations AS sit ON si.object_id = sit.object_id AND si.index_id = sit.index_id\r\nJOIN sys.tables AS t ON si.object_id = t.object_id\r\nJOIN sys.schemas s ON t.schema_id = s.schema_id\r\nORDER BY\r\n  schema_name, parent_name, si.name";
		}

		public override void Read(IDataReader dr)
		{
			string schemaName = dr.GetString(dr.GetOrdinal("schema_name"));
			string parentName = dr.GetString(dr.GetOrdinal("parent_name"));
			string indexName = dr.GetString(dr.GetOrdinal("name"));
			// The 'as' cast yields null for non-spatial models, and the check below then skips the
			// row.
			SqlSpatialIndexModel sqlSpatialIndexModel = LoaderHelper.FindChildModel(indexModels, schemaName, parentName, indexName, ref indexPosition) as SqlSpatialIndexModel;
			if (sqlSpatialIndexModel != null)
			{
				sqlSpatialIndexModel.TesselationScheme = dr.GetString(dr.GetOrdinal("tessellation_scheme"));
				sqlSpatialIndexModel.XMax = LoaderHelper.GetValue(dr, "boundingbox_xmax", 0.0);
				sqlSpatialIndexModel.XMin = LoaderHelper.GetValue(dr, "boundingbox_xmin", 0.0);
				sqlSpatialIndexModel.YMax = LoaderHelper.GetValue(dr, "boundingbox_ymax", 0.0);
				sqlSpatialIndexModel.YMin = LoaderHelper.GetValue(dr, "boundingbox_ymin", 0.0);
				// The dictionary is created once, with room for the four levels.
				if (sqlSpatialIndexModel.TesselationGrid == null)
				{
					sqlSpatialIndexModel.TesselationGrid = new Dictionary<string, string>(4);
				}
				// Keys are assigned with the indexer, so reading the same index twice replaces the
				// values instead of adding duplicates.
				sqlSpatialIndexModel.TesselationGrid["LEVEL_1"] = dr.GetString(dr.GetOrdinal("grid_level1"));
				sqlSpatialIndexModel.TesselationGrid["LEVEL_2"] = dr.GetString(dr.GetOrdinal("grid_level2"));
				sqlSpatialIndexModel.TesselationGrid["LEVEL_3"] = dr.GetString(dr.GetOrdinal("grid_level3"));
				sqlSpatialIndexModel.TesselationGrid["LEVEL_4"] = dr.GetString(dr.GetOrdinal("grid_level4"));
				sqlSpatialIndexModel.CellsPerObject = dr.GetInt32(dr.GetOrdinal("cells_per_object"));
			}
		}
	}
}
