/*
 * Produces documentation models for SQL Server XML schema collections. Build(parent) returns a
 * template whose members all have null values. Build with a SqlXmlSchemaCollectionModel sets name,
 * description, dependency lists, the SQL script and an empty list of dependent message types.
 * BuildDependencies, given every built model, fills that list with the message types whose
 * XmlSchemaCollection property refers to this model, then converts the using lists.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	#region Namespaces

	using System;
	using System.Collections.Generic;

	using Devart.SytaTor.DbObjectModels.SqlServer;
	using Devart.SytaTor.Documenter;
	using Devart.SytaTor.SqlServer;

	#endregion

	internal class XmlSchemaCollectionModelBuilder : IModelBuilder, IEmptyModelBuilder
	{
		#region Fields

		/// <summary>
		/// Text cache handed on to ModelBuilderUtils.AddSqlScriptProperty; this class only stores
		/// it.
		/// </summary>
		private ITextCache cache;

		#endregion

		#region .ctor

		public XmlSchemaCollectionModelBuilder(ITextCache cache)
		{
			this.cache = cache;
		}

		#endregion

		#region IEmptyModelBuilder Members

		public IDocModel Build(IDocModel parent)
		{
			var model = new DocModel(DocType.XmlSchemaCollection)
			{
				Owner = parent
			};

			// In the template this member is a UsingList with a null value.
			model.AddMember(new IncludableProperty(SqlDocModel.PropertyName.DependentMessageTypes, null, PresentationType.UsingList, true, SqlDocumenterSR.PropertyNameDependentMessageTypes));

			model.AddMember(new IncludableProperty(DocModel.PropertyName.Description, null, PresentationType.Text, true, DocumenterSR.PropertyNameDescription));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.Permissions, null, PresentationType.SubModelArray, true, DocumenterSR.PropertyNamePermissions));
			model.AddMember(new IncludableProperty(SqlDocModel.PropertyName.ExtendedProperties, null, PresentationType.SubModelArray, true, SqlDocumenterSR.PropertyNameExtendedProperties));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.SqlScript, null, PresentationType.LargeText, true, DocumenterSR.PropertyNameSqlScript));
			model.AddMember(new IncludableProperty(SqlDocModel.PropertyName.DependsOn, null, PresentationType.UsingList, true, SqlDocumenterSR.PropertyNameDependsOn));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.UsedBy, null, PresentationType.UsingList, true, SqlDocumenterSR.PropertyNameUsedBy));

			return model;
		}

		public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
		{
			var collectionModel = (SqlXmlSchemaCollectionModel)model;

			var docCollectionModel = new DocModel(DocType.XmlSchemaCollection)
			                         {
				                         Id = collectionModel.UID,
				                         ImageId = 1036,
				                         Name = collectionModel.ModelName.FullName,
				                         Owner = parent,
			                         };


			// The database sits two levels above the collection's parent object; the cast throws
			// if it is not a SqlDatabaseModel.
			var db = (SqlDatabaseModel)model.Parent.Object.Parent.Object;
			// The description is includable only for a database that is neither system nor
			// read-only.
			bool isUserObject = !db.IsSystem && !db.IsReadOnly;

			docCollectionModel.AddMember(new IncludableProperty(DocModel.PropertyName.Description, collectionModel.GetDescription(), PresentationType.Text, isUserObject, DocumenterSR.PropertyNameDescription));
			// Starts empty, as a SubModelList, and BuildDependencies fills it in place.
			docCollectionModel.AddMember(new IncludableProperty(SqlDocModel.PropertyName.DependentMessageTypes, new List<IDocModel>(), PresentationType.SubModelList, true, SqlDocumenterSR.PropertyNameDependentMessageTypes));
			collectionModel.SetDependsOn(collectionModel.Parent.Object.Parent.Object, docCollectionModel);
			collectionModel.SetUsedBy(docCollectionModel);

			ModelBuilderUtils.AddSqlScriptProperty(context.Container, context.ConnectionSupport, cache, collectionModel, docCollectionModel);

			return docCollectionModel;
		}

		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> allModels)
		{
			// Relies on the list created by Build; adding to it changes the member's value
			// directly.
			var dependentMessageTypes = (List<IDocModel>)model.GetMember(SqlDocModel.PropertyName.DependentMessageTypes).Value;

			// Requires a MessageType entry in allModels, or the indexer throws
			// KeyNotFoundException.
			foreach (var messageModel in allModels[DbObjectType.MessageType])
			{
				// Reference comparison: a message type counts only if its property holds this very
				// model instance, not one with an equal name.
				if (messageModel.GetProperty(DocModel.PropertyName.XmlSchemaCollection).Value == model)
				{
					dependentMessageTypes.Add(messageModel);
				}
			}

			model.ConvertUsingListToDependsOnList(allModels);
		}

		#endregion
	}
}
