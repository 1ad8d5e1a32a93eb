/*
 * Builds documentation models for SQL Server schemas and for the objects they own, each in two
 * forms: an empty placeholder model that lists the includable properties with null values, and a
 * filled model built from a database object. Both forms store "DatabaseOwner" as a property rather
 * than a member. After the filled models exist, BuildDependencies replaces that property's
 * owner-name text with the matching documentation model, so it needs the docModels dictionary to
 * already hold the models of the kinds it searches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;

namespace Devart.SytaTor.SqlServer.Builders
{
    /// <summary>
    /// Base builder for objects whose parent is a schema; the filled Build is virtual so derived
    /// builders can extend it.
    /// </summary>
    internal abstract class SqlBaseDbObjectModelBuilder : IModelBuilder, IEmptyModelBuilder
    {
        /// <summary>
        /// Kind given to the filled model; it is protected so derived builders can set it, while
        /// the empty Build always uses "Source".
        /// </summary>
        protected string _docModelKind;
        /// <summary>
        /// Passed to ModelBuilderUtils.AddSqlScriptProperty when the filled model gets its script
        /// property.
        /// </summary>
        private ITextCache _cache;

        public SqlBaseDbObjectModelBuilder(ITextCache cache)
        {
            _cache = cache;
        }

        #region IModelBuilder Members

        /// <summary>
        /// Builds an empty SQL documentation model
        /// </summary>
        /// <param name="owner">Empty model owner like Document or DatabaseSection model</param>
        /// <returns>Empty SQL documentation model</returns>
        public IDocModel Build(IDocModel owner)
        {
            DocModel model = new DocModel("Source") { Owner = owner };
            // Same name and kind of slot as in the filled model, so BuildDependencies can read it
            // with GetProperty in both cases.
            model.AddProperty(new IncludableProperty("DatabaseOwner", null, PresentationType.Text, DocumenterSR.PropertyNameOwner));
            model.AddMember(new IncludableProperty("Description", null, PresentationType.Rtf, DocumenterSR.PropertyNameDescription));
            model.AddMember(new IncludableProperty("ExtendedProperties", null, PresentationType.Rtf, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameExtendedProperties));
            model.AddMember(new IncludableProperty("SqlScript", null, PresentationType.Script, true, DocumenterSR.PropertyNameSqlScript));
            model.AddMember(new IncludableProperty("DependsOn", null, PresentationType.Rtf, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameDependsOn));
            model.AddMember(new IncludableProperty("UsedBy", null, PresentationType.Rtf, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameUsedBy));

            return model;
        }

        /// <summary>
        /// Builds SQL documentation model for specified SqlUserModel
        /// </summary>
        /// <param name="input">SqlUserModel from SqlModelContainer</param>
        /// <param name="owner">SQL documentation model owner like Document or DatabaseSection model</param>
        /// <param name="context">Context of model builder</param>
        /// <returns>SQL documentation model</returns>
        public virtual IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
        {
            // The kind is read from _docModelKind at call time, so it must be set before Build
            // runs.
            DocModel docModel = new DocModel(_docModelKind);
            docModel.Name = input.ModelName.FullName;
            docModel.Id = input.UID;
            docModel.Owner = owner;
            // Walks two levels up, from object to schema to database; the cast throws
            // InvalidCastException if the grandparent is not a SqlDatabaseModel.
            SqlDatabaseModel database = (SqlDatabaseModel) input.Parent.Object.Parent.Object;
            // True only when the database is neither system nor read-only; it becomes the flag on
            // the Description property.
            var isDbNotSystem = !database.IsSystem && !database.IsReadOnly;
            docModel.AddMember(new IncludableProperty("Description", SqlBaseModelBuilder.GetModelDescription(input), PresentationType.Rtf, isDbNotSystem, DocumenterSR.PropertyNameDescription));
            // Holds the schema's name as plain text for now; BuildDependencies later turns it into
            // a link.
            docModel.AddProperty(new IncludableProperty("DatabaseOwner", input.Parent.Name, PresentationType.Text, DocumenterSR.PropertyNameOwner));
            SqlBaseModelBuilder.BuildSqlExtendedProperties(input, docModel);
            ModelBuilderUtils.AddSqlScriptProperty(context.Container, context.ConnectionSupport, _cache, input, docModel);
            
            return docModel;
        }

        /// <summary>
        /// Scans the Schema models in order and stores the first one whose Name equals the owner
        /// name in a case-sensitive ordinal comparison. If none matches, the value stays a string.
        /// A dictionary without a Schema entry makes the indexer throw.
        /// </summary>
        public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
        {
            IProperty databaseOwner = model.GetProperty("DatabaseOwner");
            // A second call on the same model fails this cast, because Value then holds a DocModel
            // rather than a string.
            var dbName = (string) databaseOwner.Value;

            foreach(DocModel databaseDocModel in docModels[DbObjectType.Schema])
            {
                if (string.Equals(databaseDocModel.Name, dbName))
                {
                    databaseOwner.Value = databaseDocModel;
                    break;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Standalone schema builder; it does not derive from the base builder above, but it repeats
    /// its two-phase pattern.
    /// </summary>
    internal class SqlSchemaModelBuilder : IModelBuilder, IEmptyModelBuilder
    {
        private ITextCache _cache;

        public SqlSchemaModelBuilder(ITextCache cache)
        {
            _cache = cache;
        }

        #region IModelBuilder Members

        /// <summary>
        /// Builds an empty SQL Schema documentation model
        /// </summary>
        /// <param name="owner">Empty model owner like Document or DatabaseSection model</param>
        /// <returns>Empty SQL documentation model</returns>
        public IDocModel Build(IDocModel owner)
        {
            // Unlike the object placeholder, this one adds Permissions and shows DependsOn and
            // UsedBy as links.
            DocModel model = new DocModel("Schema") { Owner = owner };
            model.AddProperty(new IncludableProperty("DatabaseOwner", null, PresentationType.Text, DocumenterSR.PropertyNameOwner));
            model.AddMember(new IncludableProperty("Description", null, PresentationType.Rtf, DocumenterSR.PropertyNameDescription));
            model.AddMember(new IncludableProperty("SqlScript", null, PresentationType.Script, true, DocumenterSR.PropertyNameSqlScript));
            model.AddMember(new IncludableProperty("Permissions", null, PresentationType.Grid, true, DocumenterSR.PropertyNamePermissions));
            model.AddMember(new IncludableProperty("ExtendedProperties", null, PresentationType.Grid, true, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameExtendedProperties));
            model.AddMember(new IncludableProperty("DependsOn", null, PresentationType.Links, true, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameDependsOn));
            model.AddMember(new IncludableProperty("UsedBy", null, PresentationType.Links, true, Devart.SytaTor.SqlServer.SqlDocumenterSR.PropertyNameUsedBy));

            return model;
        }

        /// <summary>
        /// Builds SQL documentation model for specified SqlSchemaModel
        /// </summary>
        /// <param name="input">SqlSchemaModel from SqlModelContainer</param>
        /// <param name="owner">SQL documentation model owner like Document or DatabaseSection model</param>
        /// <returns>SQL documentation model</returns>
        public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
        {
            SqlSchemaModel schema = (SqlSchemaModel) input;
            DocModel docModel = new DocModel("Schema");
            docModel.Id = schema.UID;
            docModel.ImageId = 1040;
            docModel.Name = schema.Name;
            docModel.Owner = owner;
            // A schema's parent is the database itself, one level up rather than two.
            SqlDatabaseModel database = (SqlDatabaseModel) input.Parent.Object;
            // Adds a third condition: system schemas also clear the Description flag, even in a
            // writable user database.
            var isDbNotSystem = !database.IsSystem && !database.IsReadOnly && !input.IsSystem;
            docModel.AddMember(new IncludableProperty("Description", SqlBaseModelBuilder.GetModelDescription(input), PresentationType.Rtf, isDbNotSystem, DocumenterSR.PropertyNameDescription));
            // A schema without an owner stores an empty string, so the later lookup can match only
            // a principal whose name is empty.
            docModel.AddProperty(new IncludableProperty("DatabaseOwner", schema.Owner == null ? string.Empty : schema.Owner.Name, PresentationType.Text, DocumenterSR.PropertyNameOwner));
            // Permissions are read against the schema's parent object, the database.
            SqlBaseModelBuilder.BuildSqlPermissions(schema, schema.Parent.Object, docModel);
            SqlBaseModelBuilder.BuildSqlExtendedProperties(schema, docModel);
            ModelBuilderUtils.AddSqlScriptProperty(context.Container, context.ConnectionSupport, _cache, input, docModel);

            return docModel;
        }

        /// <summary>
        /// Looks the owner name up in users, then database roles, then application roles. The first
        /// kind that has a match wins, so an owner "dbo" that matches both a user and a role links
        /// to the user. All three keys must be present in docModels.
        /// </summary>
        public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
        {
			IProperty databaseOwner = model.GetProperty("DatabaseOwner");
            var dbOwner = (string)databaseOwner.Value;
			
			IDocModel ownerDocModel = (
				from m in docModels[DbObjectType.User] 
				where m.Name.Equals(dbOwner) 
				select m).FirstOrDefault();
			 
			if (ownerDocModel == null)
			{
				ownerDocModel = (
					from m in docModels[DbObjectType.DatabaseRole] 
					where m.Name.Equals(dbOwner) 
					select m).FirstOrDefault();
			}
            
            if (ownerDocModel == null)
            {
                ownerDocModel = (
                    from m in docModels[DbObjectType.ApplicationRole]
                    where m.Name.Equals(dbOwner)
                    select m).FirstOrDefault();
            }

            // When no principal matches, the name string is kept; the object cast lets ?? mix the
            // two types.
            databaseOwner.Value = ownerDocModel ?? (object)dbOwner;

			// Runs after the owner is resolved and fills in the UsedBy links from the same set of
			// models.
			SqlBaseModelBuilder.BuildUsedBy(model, docModels);
        }

        #endregion
    }
}
