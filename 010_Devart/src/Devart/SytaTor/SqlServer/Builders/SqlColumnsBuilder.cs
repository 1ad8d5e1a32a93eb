/*
 * Builds the columns grid for a table or view page; the table and view builders call it after
 * adding their own properties. Each column model of the input becomes a "Column" doc model with
 * its name shown and six properties. The rows are then added to the owner as one grid member named
 * "Columns".
 */
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// The columns table of a table or view page: name, data type, nullability, identity,
	/// default and description of each column.
	/// </summary>
	internal static class SqlColumnsBuilder
	{
		public static void AddColumns(IDbObjectModel input, DocModel docModel)
		{
			// Only members of type Column are taken; the count only sizes the list's initial
			// capacity.
			IList<IDbObjectModel> columns = input.Members.GetMembersOfType(DbObjectType.Column);
			var list = new IncludableList<IDocModel>(columns.Count);
			// OfType skips members that are not ColumnModel, so the grid can have fewer rows than
			// that count.
			foreach (ColumnModel column in columns.OfType<ColumnModel>())
			{
				var columnDoc = new DocModel("Column") { Name = column.Name, Id = column.UID, Owner = docModel };
				columnDoc.GetProperty("Name").Visible = true;
				// Null when the column is not a SQL Server model; then Identity is false and
				// Default is null.
				var sqlColumn = column as SqlColumnModel;
				columnDoc.AddProperty(new IncludableProperty("IsPrimary", column.IsPrimary, PresentationType.String, "Primary Key"));
				// A computed column shows its expression, e.g. "AS [Price]*[Qty]"; otherwise the
				// type name is shown, or null when there is no data type.
				columnDoc.AddProperty(new IncludableProperty("DataType", column.IsComputed ? "AS " + column.ComputeExpression : column.DataType != null ? column.DataType.Name : null, PresentationType.String, "Data Type"));
				columnDoc.AddProperty(new IncludableProperty("Nulls", column.Nullable, PresentationType.String, DocumenterSR.PropertyNameNulls));
				columnDoc.AddProperty(new IncludableProperty("Identity", sqlColumn != null && sqlColumn.IsIdentity, PresentationType.String, "Identity"));
				// A default constraint's name wins over a bound default's name; with neither, the
				// value is null.
				string defaultName = sqlColumn == null ? null : sqlColumn.DefaultConstraint != null ? sqlColumn.DefaultConstraint.Name : sqlColumn.Default != null ? sqlColumn.Default.Name : null;
				columnDoc.AddProperty(new IncludableProperty("Default", defaultName, PresentationType.String, "Default"));
				columnDoc.AddProperty(new IncludableProperty("Description", SqlBaseModelBuilder.GetModelDescription(column), PresentationType.String, DocumenterSR.PropertyNameDescription));
				list.Add(columnDoc);
			}
			// The grid member is added even when there are no columns, so the page always has the
			// section.
			docModel.AddMember(new IncludableProperty("Columns", list, PresentationType.Grid, true, DocumenterSR.PropertyNameColumns));
		}
	}
}
