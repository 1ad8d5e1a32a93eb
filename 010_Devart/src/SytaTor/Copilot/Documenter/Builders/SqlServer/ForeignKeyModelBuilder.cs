/*
 * Turns SQL Server foreign key models into "ForeignKey" documentation nodes keyed by the model's
 * UID and owned by the supplied parent. Each node gets a visible Name, a Columns property listing
 * the key's referencing columns, and a Description member. That member is shown only when the key
 * is not a system object and the parent's own Description member is visible. The list overload
 * builds every model in input order without filtering and passes a null context, and
 * BuildDependencies adds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.DbObjectModels.SqlServer;


namespace SytaTor.Copilot.Documenter.Builders.SqlServer
{
    class ForeignKeyModelBuilder : IModelBuilder
    {
        #region IModelBuilder Members

        public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
        {
            SqlForeignKeyModel foreignKeyModel = (SqlForeignKeyModel)model;
            DocModel docModel = new DocModel("ForeignKey");
            docModel.Id = foreignKeyModel.UID;
            docModel.Owner = parent;

            Property name = (Property)docModel.GetProperty("Name");
            name.Value = foreignKeyModel.Name;
            name.Visible = true;

            StringBuilder columns = new StringBuilder();
            // Only references whose Description is exactly "FK_ReferencesColumn" count as columns.
            // With references A and B that match, Columns reads "A, B".
            foreach (IDbObjectReference reference in foreignKeyModel.References.Where(reference => string.Equals(reference.Description, "FK_ReferencesColumn")))
            {
                if (columns.Length > 0)
                    columns.Append(", ");
                columns.Append(reference.Name);
            }
            docModel.AddProperty(new IncludableProperty("Columns", columns, PresentationType.String, DocumenterSR.PropertyNameColumns));

            // The parent must be non-null and return a Description member here, or reading Visible
            // throws NullReferenceException.
            bool visible = !foreignKeyModel.IsSystem && parent.GetMember("Description").Visible;
            docModel.AddMember(new IncludableProperty("Description", foreignKeyModel.GetDescription(), PresentationType.String, visible, DocumenterSR.PropertyNameDescription));

            return docModel;
        }

        #endregion

        #region IModelBuilder Members

        public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> dependencies)
        {
        }

        public IncludableList<IDocModel> Build(IList<IDbObjectModel> models, IDocModel parent)
        {
            IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(models.Count);
            foreach (IDbObjectModel model in models)
                includableList.Add(Build(model, parent, null));
            return includableList;
        }

        #endregion
    }
}
