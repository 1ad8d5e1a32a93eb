/*
 * Builds a "Table" doc model on top of the base schema-object model. It adds known dates, the row
 * count and the file group, and then, through the shared helpers, the columns grid and the
 * permissions.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a table: what every schema object shows, its dates,
	/// row count and filegroup, its columns and the permissions on it.
	/// </summary>
	internal class SqlTableModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlTableModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "Table";
		}

		public override IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
		{
			// Cast before base.Build, so a non-table model fails with InvalidCastException before
			// any work is done.
			var table = (SqlTableModel)input;
			var docModel = (DocModel)base.Build(input, owner, context);
			// DateTime.MinValue marks an unknown date, so that row is left out; the modified date
			// is handled the same way.
			if (table.CreateDate != DateTime.MinValue)
				docModel.AddProperty(new IncludableProperty("CreateDate", table.CreateDate, PresentationType.String, "Date Created"));
			if (table.ModifyDate != DateTime.MinValue)
				docModel.AddProperty(new IncludableProperty("ModifyDate", table.ModifyDate, PresentationType.String, "Date Modified"));
			// The row count is read from the property bag and shown only when a value is stored.
			int? rowCount = table.Properties.GetProperty<int?>(144, null);
			if (rowCount.HasValue)
				docModel.AddProperty(new IncludableProperty("RowCount", rowCount.Value, PresentationType.String, "Row Count"));
			// With no storage reference there is no File Group row.
			if (table.Storage != null)
				docModel.AddProperty(new IncludableProperty("FileGroup", table.Storage.Name, PresentationType.String, "File Group"));
			// Columns come after the table's own properties.
			SqlColumnsBuilder.AddColumns(input, docModel);
			// Needs the parent chain two levels deep to be set, or a NullReferenceException
			// follows.
			SqlBaseModelBuilder.BuildSqlPermissions(input, input.Parent.Object.Parent.Object, docModel);
			return docModel;
		}
	}
}
