using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
	/// <summary>
	/// Base of the readers of the members of schema objects (columns, parameters, ...): each row
	/// names its owner by schema and object name, and the member is hung under the owner of
	/// OwnerType read before it in the same context.
	/// </summary>
	internal abstract class ObjectMembersReader : ObjectsReaderBase
	{
		private const int Sql2016 = 13000000;
		private const int Sql2019 = 15000000;

		protected ObjectMembersReader(DbObjectType ownerType, string name)
			: base(name)
		{
			OwnerType = ownerType;
		}

		/// <summary>
		/// The kind of the objects whose members are read.
		/// </summary>
		public DbObjectType OwnerType { get; private set; }

		/// <param name="schema">The database the query runs in.</param>
		public abstract string BuildQuery(string schema);

		public override string GetQuery(string contextDB)
		{
			return BuildQuery(contextDB ?? string.Empty);
		}

		/// <summary>
		/// What the server tells of itself (version, edition, supported features).
		/// </summary>
		protected IServerInformation GetServerProperties()
		{
			return GetServerController();
		}

		protected bool IsSql2005OrHigher()
		{
			return IsSql2005();
		}

		protected bool IsSql2008OrHigher()
		{
			return IsSql2008();
		}

		protected bool IsSql2016OrHigher()
		{
			return ServerVersion >= Sql2016;
		}

		/// <summary>
		/// True on Azure Synapse Analytics.
		/// </summary>
		protected bool IsAzureSynapse
		{
			get
			{
				IServerInformation info = GetServerController();
				return info != null && info.GetProperty<bool>("IsAzureSynapse");
			}
		}

		/// <summary>
		/// Keeps the #if(...)# branches of the query that the conditions select.
		/// </summary>
		protected string PreprocessQuery(string query, KeyValuePair<string, object>[] conditions)
		{
			return ApplyTemplate(query, conditions);
		}

		protected KeyValuePair<string, object> GetAzureSynapseCondition()
		{
			return new KeyValuePair<string, object>("is_azure_synapse", IsAzureSynapse);
		}

		protected KeyValuePair<string, object> GetSql2008Condition()
		{
			return Sql2008Parameter();
		}

		protected KeyValuePair<string, object> GetSql2016Condition()
		{
			return new KeyValuePair<string, object>("is_2016", IsSql2016OrHigher());
		}

		protected KeyValuePair<string, object> GetSql2019Condition()
		{
			return new KeyValuePair<string, object>("is_2019", ServerVersion >= Sql2019);
		}

		protected KeyValuePair<string, object> GetAzureCondition()
		{
			return AzureParameter();
		}

		/// <summary>
		/// The location of the models read.
		/// </summary>
		protected ILocation CreateModelContext()
		{
			return GetModelOwner();
		}

		/// <summary>
		/// The data type of the row (type_name with type_length, type_precision and type_scale);
		/// a user type (is_user_defined) is named by the given column and type_schema_name when
		/// readUserType is set.
		/// </summary>
		protected IDbObjectReference ReadDataType(IDataReader reader, string userTypeColumn, bool readUserType)
		{
			var type = new SqlDataTypeModel(new ObjectModelName(Context.NameConverter, null), CreateModelContext());
			type.Name = reader.GetValue<string>("type_name", null);
			type.Length = reader.GetValue<int>("type_length", 0);
			type.Precision = reader.GetValue<int>("type_precision", 0);
			type.Scale = reader.GetValue<int>("type_scale", 0);
			type.IsUserDefined = reader.GetValue<bool>("is_user_defined", false);
			string schemaName = null;
			if (readUserType && type.IsUserDefined)
			{
				string userType = reader.GetValue<string>(userTypeColumn, null);
				if (!string.IsNullOrEmpty(userType))
				{
					type.Name = userType;
					schemaName = reader.GetValue<string>("type_schema_name", null);
				}
			}
			var reference = (DbObjectReference)(schemaName != null ? CreateReference(schemaName, type.ToString(), DbObjectType.DataType, DbObjectReferenceType.Default) : CreateLocalReference(type.ToString(), DbObjectType.DataType, DbObjectReferenceType.Default));
			reference.Object = type;
			return reference;
		}

		/// <summary>
		/// A reference to the object of the given schema and name in the context's database.
		/// </summary>
		protected IDbObjectReference CreateReference(string schemaName, string name, DbObjectType objectType, DbObjectReferenceType referenceType)
		{
			var schema = new DbObjectReference { Name = schemaName, ObjectType = DbObjectType.Schema, Parent = DatabaseReference() };
			return new DbObjectReference { Name = name, ObjectType = objectType, ReferenceType = referenceType, Parent = schema };
		}

		/// <summary>
		/// The object of OwnerType of the given name (and schema, when given) read so far; null
		/// when there is none.
		/// </summary>
		protected virtual IDbObjectModel FindOwner(string paramName, string schemaName = null)
		{
			foreach (IDbObjectModel model in Context.GetCollection(this, OwnerType))
			{
				if (!string.Equals(model.Name, paramName, StringComparison.OrdinalIgnoreCase))
					continue;
				if (schemaName == null || model.Parent == null || string.Equals(model.Parent.Name, schemaName, StringComparison.OrdinalIgnoreCase))
					return model;
			}
			return null;
		}

		/// <summary>
		/// Hangs the member under its owner and adds it to the models read; a member whose owner
		/// was not read (e.g. a system object) is left out.
		/// </summary>
		protected void AddToOwner(IDbObjectModel model, string schemaName, string objectName)
		{
			IDbObjectModel owner = FindOwner(objectName, schemaName);
			if (owner == null)
				return;
			var schema = owner.Parent ?? new DbObjectReference { Name = schemaName, ObjectType = DbObjectType.Schema, Parent = DatabaseReference() };
			model.Parent = new DbObjectReference { Name = owner.Name, ObjectType = owner.Type, Parent = schema, Object = owner };
			Context.AddModel(model);
		}
	}
}
