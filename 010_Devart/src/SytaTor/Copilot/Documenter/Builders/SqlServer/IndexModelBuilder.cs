/*
 * Documents SQL Server indexes. Build makes an "Index" node. Its Key property comes first and
 * comes from GetKeyModel. Column names, uniqueness, a type that is "spatial" only for spatial
 * indexes, and a Description member follow, and that member's visibility follows the parent's. The
 * list overload skips full-text indexes and builds the rest. BuildScpatialInd works apart from
 * Build: it keeps only spatial indexes and produces "SpatialIndex" nodes with tessellation scheme,
 * bounding box, grids and cells per object. A node with no grids gets an empty Grids property
 * whenever another index in the same list has grids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Copilot.Documenter.Builders.SqlServer
{

    class IndexModelBuilder : IModelBuilder
    {
        #region IModelBuilder Members

        public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
        {
            SqlIndexModel indexModel = (SqlIndexModel)model;
            DocModel docModel = new DocModel("Index");
            docModel.Id = indexModel.UID;
            docModel.Owner = parent;

            Property name = (Property)docModel.GetProperty("Name");
            name.Value = indexModel.Name;
            name.Visible = true;

            // Index 0 puts Key ahead of any properties the new DocModel already holds, such as
            // Name.
            docModel.InsertProperty(
                0,
                new IncludableProperty("Key", GetKeyModel(indexModel), PresentationType.String, DocumenterSR.PropertyNameKey));

            // Columns are joined in the order the index lists them, so Id then Name gives "Id,
            // Name".
            StringBuilder columns = new StringBuilder();
            foreach (IDbObjectReference column in indexModel.Columns)
            {
                if (columns.Length > 0)
                    columns.Append(", ");
                columns.Append(column.Name);
            }
            docModel.AddProperty(new IncludableProperty("Columns", columns, PresentationType.String, DocumenterSR.PropertyNameColumns));

            docModel.AddProperty(new IncludableProperty("Unique", indexModel.IsUnique, PresentationType.String, DocumenterSR.PropertyNameUnique));

            // Every non-spatial index, including relational and columnstore ones, gets an empty
            // type string.
            string indexType = indexModel is SqlSpatialIndexModel ? "spatial" : string.Empty;
            docModel.AddProperty(new IncludableProperty("IndexType", indexType, PresentationType.String, DocumenterSR.PropertyNameType));

            // Requires a non-null parent that returns a Description member, otherwise reading
            // Visible throws.
            bool visible = !indexModel.IsSystem && parent.GetMember("Description").Visible;
            docModel.AddMember(new IncludableProperty("Description", indexModel.GetDescription(), PresentationType.String, visible, DocumenterSR.PropertyNameDescription));

            return docModel;
        }

        #endregion

        #region IModelBuilder Members

        public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> dependencies)
        {
        }

        #endregion

        public IncludableList<IDocModel> Build(IList<IDbObjectModel> models, IDocModel parent)
        {
            IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(models.Count);
            foreach (IDbObjectModel model in models)
            {
                // Spatial indexes are not excluded, so they appear both here and in
                // BuildScpatialInd.
                if (!(model is SqlFullTextIndexModel))
                    includableList.Add(Build(model, parent, null));
            }
            return includableList;
        }

        /// <summary>
        /// Returns one node per SqlSpatialIndexModel in the list, in input order, with every other
        /// model type silently skipped.
        /// </summary>
        public IncludableList<DocModel> BuildScpatialInd(IList<IDbObjectModel> models, IDocModel parent)
        {
            IncludableList<DocModel> includableList = new IncludableList<DocModel>(models.Count);
            // Computed once over the whole list before the loop. If index A has a grid and B does
            // not, B still gets a null Grids property. If no index has grids, no node gets one.
            bool containsGrids = models.OfType<SqlSpatialIndexModel>().Any(index => index.TesselationGrid != null);

            foreach (IDbObjectModel model in models)
            {
                SqlSpatialIndexModel spatialIndexModel = model as SqlSpatialIndexModel;
                if (spatialIndexModel == null)
                    continue;

                DocModel docModel = new DocModel("SpatialIndex");
                docModel.Owner = parent;

                Property name = (Property)docModel.GetProperty("Name");
                name.Value = spatialIndexModel.Name;
                name.Visible = true;

                docModel.AddProperty(new IncludableProperty("TessalationScheme", spatialIndexModel.TesselationScheme,
                    PresentationType.String, "Tessalation Scheme"));

                // XMin 0, YMin 0, XMax 100, YMax 50 become "xmin=0, ymin=0, xmax=100, ymax=50",
                // formatted with the current culture.
                string boundingBox = string.Format("xmin={0}, ymin={1}, xmax={2}, ymax={3}",
                    spatialIndexModel.XMin, spatialIndexModel.YMin, spatialIndexModel.XMax, spatialIndexModel.YMax);
                docModel.AddProperty(new IncludableProperty("Bounding Box", boundingBox, PresentationType.String, "Bounding Box"));

                if (spatialIndexModel.TesselationGrid != null)
                {
                    StringBuilder grids = new StringBuilder();
                    // Pairs are joined in the dictionary's enumeration order, so ("a","1") and
                    // ("b","2") give "a=1, b=2".
                    foreach (KeyValuePair<string, string> tesselationGrid in spatialIndexModel.TesselationGrid)
                    {
                        if (grids.Length != 0)
                            grids.Append(", ");

                        grids.Append(string.Format("{0}={1}", tesselationGrid.Key, tesselationGrid.Value));
                    }
                    docModel.AddProperty(new IncludableProperty("Grids", grids.ToString(), PresentationType.String, "Grids"));
                }
                else if (containsGrids)
                {
                    docModel.AddProperty(new IncludableProperty("Grids", null, PresentationType.String, "Grids"));
                }

                docModel.AddProperty(new IncludableProperty("CellsPerObject", spatialIndexModel.CellsPerObject,
                    PresentationType.String, "Cells Per Object"));

                includableList.Add(docModel);
            }

            return includableList;
        }

        /// <summary>
        /// Builds a key descriptor with zero, one or two entries, primary first. A relational index
        /// backing a UniqueKeyModel adds a "Primary" entry named after that key. A clustered
        /// relational or columnstore index adds a "ClusteredIndex" entry named after the index.
        /// Other indexes yield an empty array.
        /// </summary>
        private KeyModelReference GetKeyModel(IndexModel index)
        {
            List<KeyModelInfo> keyModelList = new List<KeyModelInfo>(1);
            SqlRelationalIndexModel relationalIndex = index as SqlRelationalIndexModel;
            if (relationalIndex != null && relationalIndex.RelatedKey != null && relationalIndex.RelatedKey.Object is UniqueKeyModel)
            {
                keyModelList.Add(new KeyModelInfo()
                {
                    ObjectType = "Primary",
                    Description = string.Format(DocumenterSR.KeyInfoDescriptionPrimaryKey, relationalIndex.RelatedKey.Name),
                    KeyMember = "Indexes"
                });
            }
            SqlColumnstoreIndexModel columnStoreIndex = index as SqlColumnstoreIndexModel;
            // && binds tighter than ||, so each index kind is tested only against its own
            // IsClustered.
            if (relationalIndex != null && relationalIndex.IsClustered
                || columnStoreIndex != null && columnStoreIndex.IsClustered)
            {
                keyModelList.Add(new KeyModelInfo()
                {
                    ObjectType = "ClusteredIndex",
                    Description = string.Format(SqlDocumenterSR.KeyInfoDescriptionClusterKey, index.Name),
                    KeyMember = "Indexes"
                });
            }

            return new KeyModelReference(keyModelList.ToArray());
        }

    }
}
