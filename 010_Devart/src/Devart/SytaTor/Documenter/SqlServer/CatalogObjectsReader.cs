using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of the database-level and schema-level objects of one kind that the
	/// documentation lists by name: each row gives a model of the kind named by the row's name
	/// column, hung under its schema (a schema_name column) or the context's database. The
	/// definition a row carries (routine_definition, definition) is kept on the model for its
	/// script.
	/// </summary>
	internal abstract class CatalogObjectsReader : ServerReaderBase
	{
		/// <summary>
		/// The property id under which the readers keep an object's definition (the one the DMV
		/// readers use).
		/// </summary>
		public const byte DefinitionProperty = 5;

		private static readonly string[] NameColumns = { "name", "object_name", "routine_name", "function_name", "procedure_name", "trigger_name", "type_name", "synonym_name", "sequence_name", "queue_name", "view_name", "table_name", "catalog_name", "filegroup_name", "rule_name", "default_name" };

		protected CatalogObjectsReader(string name, DbObjectType objectType)
			: base(name)
		{
			ObjectType = objectType;
		}

		/// <summary>
		/// The kind of the models read.
		/// </summary>
		public DbObjectType ObjectType { get; private set; }

		/// <summary>
		/// The query of Queries that reads the objects for the server's version.
		/// </summary>
		protected abstract string SelectQuery();

		public override string GetQuery(string contextDB)
		{
			return CatalogQuery.Prepare(SelectQuery(), GetServerController(), ObjectType);
		}

		public override void Read(IDataReader reader)
		{
			string name = reader.GetFirstValue(NameColumns);
			if (string.IsNullOrEmpty(name) || !Accepts(reader))
				return;
			var model = new DbObjectModel(new ObjectModelName(Context.NameConverter, null), ObjectType, GetModelOwner());
			model.Name = name;
			string definition = reader.GetValue<string>("routine_definition", null) ?? reader.GetValue<string>("definition", null);
			if (!string.IsNullOrEmpty(definition))
				model.Properties.SetProperty<string>(DefinitionProperty, definition);
			string schemaName = reader.GetValue<string>("schema_name", null);
			if (schemaName != null)
			{
				AddToSchema(model, schemaName, null);
				return;
			}
			model.Parent = new DbObjectReference { Name = Context.GetDatabaseName(), ObjectType = DbObjectType.Database };
			Context.AddModel(model);
		}

		/// <summary>
		/// Whether the row is an object of the reader's kind (a query may read several kinds).
		/// </summary>
		protected virtual bool Accepts(IDataReader reader)
		{
			return true;
		}
	}
}
