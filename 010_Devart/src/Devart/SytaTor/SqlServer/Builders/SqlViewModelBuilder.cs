/*
 * Builds a "View" doc model on top of the base schema-object model. It adds known dates and the
 * schema-bound and encrypted flags, and then the columns grid and permissions through the shared
 * helpers.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a view: what every schema object shows, its dates and
	/// options, its columns and the permissions on it.
	/// </summary>
	internal class SqlViewModelBuilder : SqlBaseDbObjectModelBuilder
	{
		public SqlViewModelBuilder(ITextCache cache)
			: base(cache)
		{
			_docModelKind = "View";
		}

		public override IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
		{
			// Only a SqlViewModel passes this cast; other models throw InvalidCastException.
			var view = (SqlViewModel)input;
			var docModel = (DocModel)base.Build(input, owner, context);
			// Dates equal to DateTime.MinValue are treated as unknown and omitted.
			if (view.CreateDate != DateTime.MinValue)
				docModel.AddProperty(new IncludableProperty("CreateDate", view.CreateDate, PresentationType.String, "Date Created"));
			if (view.ModifyDate != DateTime.MinValue)
				docModel.AddProperty(new IncludableProperty("ModifyDate", view.ModifyDate, PresentationType.String, "Date Modified"));
			// Both flags are always added, whether true or false.
			docModel.AddProperty(new IncludableProperty("IsSchemaBound", view.IsSchemaBound, PresentationType.String, "Schema Bound"));
			docModel.AddProperty(new IncludableProperty("IsEncrypted", view.IsEncrypted, PresentationType.String, "Encrypted"));
			// Uses the same columns grid as tables, so computed-column and default rules are
			// shared.
			SqlColumnsBuilder.AddColumns(input, docModel);
			SqlBaseModelBuilder.BuildSqlPermissions(input, input.Parent.Object.Parent.Object, docModel);
			return docModel;
		}
	}
}
