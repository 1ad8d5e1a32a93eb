/*
 * Turns SQL Server extended property models into "ExtendedProperty" documentation nodes, each
 * holding a visible Name and an includable Value, owned by the given parent. The list overload
 * skips a property named exactly "MS_Description" and sends every other model through the
 * single-model Build with a null context. BuildDependencies leaves the nodes unchanged.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.DbObjectModels.SqlServer;


namespace SytaTor.Copilot.Documenter.Builders.SqlServer
{
    class ExtendedPropertyModelBuilder : IModelBuilder
    {
        #region IModelBuilder Members

        public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
        {
            // The cast throws InvalidCastException for any model that is not a
            // SqlExtendedPropertyModel.
            SqlExtendedPropertyModel extendedPropertyModel = (SqlExtendedPropertyModel)model;
            DocModel docModel = new DocModel("ExtendedProperty");
            docModel.Owner = parent;

            Property name = (Property)docModel.GetProperty("Name");
            name.Value = extendedPropertyModel.Name;
            name.Visible = true;

            docModel.AddProperty(new IncludableProperty("Value", extendedPropertyModel.Value, PresentationType.String,
                SqlDocumenterSR.PropertyNameValue));

            return docModel;
        }

        public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> dependencies)
        {
        }

        public IncludableList<IDocModel> Build(IList<IDbObjectModel> models, IDocModel parent)
        {
            IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(models.Count);
            foreach (IDbObjectModel model in models)
            {
                // The match is ordinal, so a property named "ms_description" is still documented.
                if (!string.Equals(model.Name, "MS_Description", System.StringComparison.Ordinal))
                    includableList.Add(Build(model, parent, null));
            }
            return includableList;
        }

        #endregion
    }
}
