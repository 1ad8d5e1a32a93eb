using System;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The schema objects of a comparison made from the objects of a side: the kind, schema,
	/// name and CREATE script of each.
	/// </summary>
	public static class DbObjectScripter
	{
		/// <summary>
		/// The object as a schema object: a schema object stays as it is; a model-built object
		/// gets its create script; a principal or schema its CREATE statement.
		/// </summary>
		public static SchemaObject ToSchemaObject(IDbObject dbObject)
		{
			SchemaObject schemaObject = dbObject as SchemaObject;
			if (schemaObject != null)
			{
				return schemaObject;
			}
			string script;
			string schema;
			SqlSchemaObject modelObject = dbObject as SqlSchemaObject;
			if (modelObject != null)
			{
				script = modelObject.GetCreateScript();
				schema = IsSchemaKind(dbObject.ObjectType) ? modelObject.SchemaName : null;
			}
			else
			{
				script = dbObject.GetAlterText(null);
				schema = null;
			}
			return new SchemaObject(dbObject.ObjectType, schema, dbObject.Name, (script ?? string.Empty).Trim(), dbObject.ConnectionSupport);
		}

		/// <summary>
		/// True for the kinds that belong to a schema.
		/// </summary>
		public static bool IsSchemaKind(string objectType)
		{
			DbObjectType type;
			try
			{
				type = DbObjectType.FromString(objectType);
			}
			catch (ArgumentException)
			{
				return false;
			}
			return DbObjectType.SchemaLevelObjects.Contains(type) || type == DbObjectType.Trigger;
		}
	}
}
