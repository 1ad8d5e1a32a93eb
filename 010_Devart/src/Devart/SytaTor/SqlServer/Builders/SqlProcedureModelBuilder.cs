/*
 * Builds a "Procedure" doc model by extending the common schema-object model from the base
 * builder. It adds a parameters grid with each parameter's name and description, and then the
 * permissions on the procedure.
 */
using Devart.SytaTor;
using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a procedure: what every schema object shows, its
	/// parameters and the permissions on it.
	/// </summary>
	internal class SqlProcedureModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlProcedureModelBuilder(ITextCache cache)
			: base(cache)
		{
			// Sets the kind before base.Build runs, so the base model is created with the
			// "Procedure" kind.
			_docModelKind = "Procedure";
		}

		public override IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
		{
			// The cast needs base.Build to return a DocModel, or an InvalidCastException follows.
			var docModel = (DocModel)base.Build(input, owner, context);
			var parameters = new IncludableList<IDocModel>();
			// Each parameter row shows only its name and description.
			foreach (IDbObjectModel parameter in input.Members.GetMembersOfType(DbObjectType.Parameter))
			{
				var parameterDoc = new DocModel("Parameter") { Name = parameter.Name, Id = parameter.UID, Owner = docModel };
				parameterDoc.GetProperty("Name").Visible = true;
				parameterDoc.AddProperty(new IncludableProperty("Description", SqlBaseModelBuilder.GetModelDescription(parameter), PresentationType.String, DocumenterSR.PropertyNameDescription));
				parameters.Add(parameterDoc);
			}
			// Unlike the columns grid, the parameters grid is left out when there are none.
			if (parameters.Count > 0)
				docModel.AddMember(new IncludableProperty("Parameters", parameters, PresentationType.Grid, true, "Parameters"));
			// Walks two parent levels up, so Parent and its Object must both be set at each level
			// or a NullReferenceException follows.
			SqlBaseModelBuilder.BuildSqlPermissions(input, input.Parent.Object.Parent.Object, docModel);
			return docModel;
		}
	}
}
