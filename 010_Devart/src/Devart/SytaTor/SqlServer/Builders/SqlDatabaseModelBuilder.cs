/*
 * Turns a SQL Server database model into a "Database" doc model. The input is cast to
 * SqlDatabaseModel, so any other model throws InvalidCastException. The description member comes
 * first. Status, dates, compatibility, collation and recovery model are grouped in one property
 * table, and access and read-only flags in another. Permissions and extended properties come from
 * the shared SqlBaseModelBuilder helpers.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a database: owner, status, creation date,
	/// compatibility level, collation, recovery model, access and read-only options (the status
	/// and access are what SqlServerDocModelUtils checks before documenting it), its description
	/// and extended properties and the permissions on it.
	/// </summary>
	internal class SqlDatabaseModelBuilder : IModelBuilder
	{
		private ITextCache _cache;

		public SqlDatabaseModelBuilder(ITextCache cache)
		{
			_cache = cache;
		}

		public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
		{
			var database = (SqlDatabaseModel)input;
			DocModel docModel = new DocModel("Database");
			docModel.Id = database.UID;
			docModel.Name = database.Name;
			docModel.Owner = owner;
			// The description can be edited only on a database that is neither a system database
			// nor read-only.
			bool editable = !database.IsSystem && !database.IsReadOnly;
			docModel.AddMember(new IncludableProperty("Description", SqlBaseModelBuilder.GetModelDescription(database), PresentationType.Rtf, editable, DocumenterSR.PropertyNameDescription));
			// A database with no owner shows an empty string rather than null.
			docModel.AddProperty(new IncludableProperty("DatabaseOwner", database.Owner != null ? database.Owner.Name : string.Empty, PresentationType.Text, DocumenterSR.PropertyNameOwner));
			var properties = new IncludableList<IProperty>();
			properties.Add(new IncludableProperty("DatabaseStatus", database.Status, PresentationType.String, "Status"));
			// DateTime.MinValue stands for an unknown date, and then the row is left out.
			if (database.CreateDate != DateTime.MinValue)
				properties.Add(new IncludableProperty("CreateDate", database.CreateDate, PresentationType.String, "Date Created"));
			properties.Add(new IncludableProperty("CompatibilityLevel", database.CompatibilityLevel, PresentationType.String, "Compatibility Level"));
			properties.Add(new IncludableProperty("Collation", database.Collation, PresentationType.String, "Collation"));
			properties.Add(new IncludableProperty("RecoveryModel", database.RecoveryModel, PresentationType.String, "Recovery Model"));
			// The grouped list is added as one PropertyTable member rather than as separate
			// properties.
			docModel.AddMember(new IncludableProperty("DatabaseProperties", properties, PresentationType.PropertyTable, true, "Database Properties"));
			var options = new IncludableList<IProperty>();
			options.Add(new IncludableProperty("RestrictAccess", database.UserAccess, PresentationType.String, "Restrict Access"));
			options.Add(new IncludableProperty("ReadOnly", database.IsReadOnly, PresentationType.String, "Read Only"));
			// The member name is ServerOptions, but it holds the database's access and read-only
			// flags.
			docModel.AddMember(new IncludableProperty("ServerOptions", options, PresentationType.PropertyTable, true, "Options"));
			// The database is passed in both arguments; the table, view and procedure builders
			// pass the model two parent levels up as the second.
			SqlBaseModelBuilder.BuildSqlPermissions(database, database, docModel);
			SqlBaseModelBuilder.BuildSqlExtendedProperties(database, docModel);
			return docModel;
		}

		/// <summary>
		/// No dependencies are built for a database; the method does nothing.
		/// </summary>
		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
		{
		}
	}
}
