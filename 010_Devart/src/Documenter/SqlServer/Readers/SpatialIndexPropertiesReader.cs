/*
 * Adds spatial-index details to index models already present in the context collection; it creates
 * no models of its own. BeforeFetch must run first to fetch the collection for the given container
 * type. Each result row is then matched to an index by schema, table and index name. Its
 * tessellation scheme, bounding box, grid levels and cells-per-object are copied onto the matched
 * model.
 */
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor;
using System;
using Devart.SytaTor.Repository;

namespace Documenter.SqlServer.Readers
{
    internal class SpatialIndexPropertiesReader : ServerObjectReader
    {
        /// <summary>
        /// Combined with Index to choose which collection BeforeFetch looks up, so one instance
        /// serves one container kind.
        /// </summary>
        private readonly DbObjectType dataContainer;
        private IDescribeModelCollection indexes;
        /// <summary>
        /// Search position passed by ref to Find2 on every row and kept between rows; the query's
        /// ORDER BY follows the same three lookup keys.
        /// </summary>
        private int indexIndex;

        public SpatialIndexPropertiesReader(DbObjectType dataContainer)
            : base("Spatial Index Properties")
        {
            this.dataContainer = dataContainer;
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            indexes = Context.GetCollection(this, dataContainer | DbObjectType.Index);
        }

        public override string GetQuery(string user)
        {
            string query = @"SELECT
    s.name AS schema_name
  , t.name AS parent_name
  , si.name
  , si.tessellation_scheme
  , CAST(COALESCE(sit.bounding_box_xmax,0) AS float(53)) AS boundingbox_xmax
  , CAST(COALESCE(sit.bounding_box_xmin,0) AS float(53)) AS boundingbox_xmin
  , CAST(COALESCE(sit.bounding_box_ymax,0) AS float(53)) AS boundingbox_ymax
  , CAST(COALESCE(sit.bounding_box_ymin,0) AS float(53)) AS boundingbox_ymin
  , sit.level_1_grid_desc AS grid_level1
  , sit.level_2_grid_desc AS grid_level2
  , sit.level_3_grid_desc AS grid_level3
  , sit.level_4_grid_desc AS grid_level4
  , sit.cells_per_object
FROM sys.spatial_indexes AS si WITH (NOLOCK)
JOIN sys.spatial_index_tessellations AS sit WITH (NOLOCK) ON si.object_id = sit.object_id AND si.index_id = sit.index_id
JOIN sys.tables AS t WITH (NOLOCK) ON si.object_id = t.object_id
JOIN sys.schemas s WITH(NOLOCK) ON t.schema_id = s.schema_id
ORDER BY
  schema_name, parent_name, si.name";

            return query;
        }

        public override void Read(IDataReader reader)
        {
            string schemaName = reader.GetString(reader.GetOrdinal("schema_name"));
            string parentName = reader.GetString(reader.GetOrdinal("parent_name"));
            string name = reader.GetString(reader.GetOrdinal("name"));
            // Rows with no matching model, or whose model is not a SqlSpatialIndexModel, are
            // skipped without error.
            var index = indexes.Find2(schemaName, parentName, name, ref indexIndex) as SqlSpatialIndexModel;
            if (index == null)
            {
                return;
            }
            index.TesselationScheme = reader.GetString(reader.GetOrdinal("tessellation_scheme"));
            // The query COALESCEs missing bounds to 0, so a tessellation without a bounding box
            // reports 0 here, not null.
            index.XMax = (Nullable<double>)reader.GetValueOrDefault("boundingbox_xmax", 0d);
            index.XMin = (Nullable<double>)reader.GetValueOrDefault("boundingbox_xmin", 0d);
            index.YMax = (Nullable<double>)reader.GetValueOrDefault("boundingbox_ymax", 0d);
            index.YMin = (Nullable<double>)reader.GetValueOrDefault("boundingbox_ymin", 0d);
            string gridLevel1 = reader.GetString(reader.GetOrdinal("grid_level1"));
            // An empty first grid level clears the whole grid; otherwise all four levels are
            // written.
            if (string.IsNullOrEmpty(gridLevel1))
            {
                index.TesselationGrid = null;
            }
            else
            {
                // An existing dictionary is reused and its four level keys overwritten, so
                // rereading the same index replaces the stored values.
                if (index.TesselationGrid == null)
                {
                    index.TesselationGrid = new Dictionary<string, string>(4);
                }
                index.TesselationGrid["LEVEL_1"] = gridLevel1;
                index.TesselationGrid["LEVEL_2"] = reader.GetString(reader.GetOrdinal("grid_level2"));
                index.TesselationGrid["LEVEL_3"] = reader.GetString(reader.GetOrdinal("grid_level3"));
                index.TesselationGrid["LEVEL_4"] = reader.GetString(reader.GetOrdinal("grid_level4"));
            }
            index.CellsPerObject = reader.GetInt32(reader.GetOrdinal("cells_per_object"));
        }
    }
}
