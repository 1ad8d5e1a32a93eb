using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Documenter.SqlServer;

namespace SqlServerDmv
{
	/// <summary>
	/// Base of the readers that read schema objects from the catalog views (DMV): the version
	/// and edition conditions of their query templates, the location of the models, references
	/// by name and the hanging of a model under its schema.
	/// </summary>
	internal abstract class DmvObjectReader : ObjectsReaderBase
	{
		protected DmvObjectReader(string name)
			: base(name)
		{
		}

		/// <summary>
		/// True when the catalog is read from a backup (its catalog views differ); a live server
		/// is read here.
		/// </summary>
		protected bool IsBackup
		{
			get { return false; }
		}

		/// <summary>
		/// Where the long texts of the models (definitions) are kept: on the model, under the
		/// segment's property id.
		/// </summary>
		protected object Cache
		{
			get { return null; }
		}

		protected bool IsSql2005OrLater()
		{
			return IsSql2005();
		}

		protected KeyValuePair<string, object> GetAzureSynapseCondition()
		{
			IServerInformation info = GetServerController();
			return new KeyValuePair<string, object>("is_azure_synapse", info != null && info.GetProperty<bool>("IsAzureSynapse"));
		}

		/// <summary>
		/// Keeps the #if(...)# branches of the query that the conditions select.
		/// </summary>
		protected string PreprocessQuery(string query, KeyValuePair<string, object>[] conditions)
		{
			return ApplyTemplate(query, conditions);
		}

		/// <summary>
		/// The location of the models read.
		/// </summary>
		protected ILocation ReadFillInfo()
		{
			return GetModelOwner();
		}

		/// <summary>
		/// A reference to the object of the given name and kind in the context's database.
		/// </summary>
		protected IDbObjectReference NewObjectRef(string name, DbObjectType objectType, DbObjectReferenceType referenceType)
		{
			string database = Context.GetDatabaseName();
			return new DbObjectReference { Name = name, ObjectType = objectType, ReferenceType = referenceType, Parent = database != null ? new DbObjectReference { Name = database, ObjectType = DbObjectType.Database } : null };
		}

		/// <summary>
		/// Hangs the model under its schema (in the given database, else the context's) and adds
		/// it to the models read.
		/// </summary>
		protected void ReadAttributes(IDbObjectModel model, string schemaName, string databaseName)
		{
			AddToSchema(model, schemaName, databaseName);
		}
	}
}
