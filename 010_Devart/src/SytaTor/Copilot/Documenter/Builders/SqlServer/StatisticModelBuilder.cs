/*
 * Creates "Statistic" documentation nodes for SQL Server statistics objects. Build(parent) returns
 * a bare node with only a null Columns property and no owner. The model overload sets the owner, a
 * visible Name and a comma-separated list of column names. The list overload skips system
 * statistics and builds the rest in input order with a null context, and BuildDependencies adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.DbObjectModels.SqlServer;


namespace SytaTor.Copilot.Documenter.Builders.SqlServer
{
	class StatisticModelBuilder : IModelBuilder, IEmptyModelBuilder
	{
		#region IEmptyModelBuilder Members

		/// <summary>
		/// The parent argument is not used, so the node has no Owner.
		/// </summary>
		public IDocModel Build(IDocModel parent)
		{
			DocModel docModel = new DocModel("Statistic");
			docModel.AddProperty(new IncludableProperty("Columns", null, PresentationType.String, DocumenterSR.PropertyNameColumns));
			return docModel;
		}
		#endregion

		#region IModelBuilder Members

		public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
		{
			// Throws InvalidCastException for any model that is not a SqlStatisticsModel.
			SqlStatisticsModel statisticsModel = (SqlStatisticsModel)model;
			DocModel docModel = new DocModel("Statistic");
			docModel.Owner = parent;

			Property name = (Property)docModel.GetProperty("Name");
			name.Value = statisticsModel.Name;
			name.Visible = true;

			StringBuilder columns = new StringBuilder();
			// Columns Id and Date give "Id, Date"; a statistic with no columns gives an empty
			// value.
			foreach (IDbObjectReference column in statisticsModel.Columns)
			{
				if (columns.Length > 0)
					columns.Append(", ");
				columns.Append(column.Name);
			}
			docModel.AddProperty(new IncludableProperty("Columns", columns, PresentationType.String, DocumenterSR.PropertyNameColumns));

			return docModel;
		}

		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> dependencies)
		{
		}

		#endregion

		public IncludableList<IDocModel> Build(IList<IDbObjectModel> models, IDocModel parent)
		{
			IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(models.Count);
			foreach (IDbObjectModel model in models)
			{
				// If every model is a system statistic, the returned list is empty.
				if (!model.IsSystem)
					includableList.Add(Build(model, parent, null));
			}
			return includableList;
		}
	}
}
