using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.Documenter.SqlServer.Readers
{
	/// <summary>
	/// Base of the readers of extended properties (MS_Description and the others): each row
	/// names the object the property belongs to, and the property is hung under it.
	/// </summary>
	internal abstract class ExtendedPropertiesReader : ObjectMembersReader
	{
		/// <param name="kinds">The kinds of the objects whose properties are read (an owner kind
		/// joined with | to a member kind for properties of members).</param>
		protected ExtendedPropertiesReader(string name, DbObjectType[] kinds)
			: base(kinds.Length > 0 ? kinds[0] : DbObjectType.Table, name)
		{
			Kinds = kinds;
		}

		public DbObjectType[] Kinds { get; private set; }

		/// <summary>
		/// The property of the row: its name and its value as text (null for a NULL value).
		/// </summary>
		protected SqlExtendedPropertyModel CreateExtendedProperty(IDataReader reader)
		{
			var model = new SqlExtendedPropertyModel(CreateModelContext());
			model.Name = reader.GetString(reader.GetOrdinal("name"));
			object value = reader.GetValue(reader.GetOrdinal("property_value"));
			model.Value = value == null || value is DBNull ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			return model;
		}

		/// <summary>
		/// A reference to the object a property belongs to: the member objectName of the object
		/// parentName in the schema, or (memberType null) the object itself.
		/// </summary>
		protected IDbObjectReference CreateParentReference(string schemaName, string parentName, string objectName, DbObjectType parentType, DbObjectType memberType)
		{
			IDbObjectReference parent = CreateReference(schemaName, parentName, parentType, DbObjectReferenceType.Default);
			if (memberType == null)
				return parent;
			return new DbObjectReference { Name = objectName, ObjectType = memberType, Parent = parent };
		}

		/// <summary>
		/// Adds the property to the models read, under the given owner when one is given (else
		/// under the object its Parent reference names).
		/// </summary>
		protected void AddExtendedProperty(SqlExtendedPropertyModel model, IDbObjectModel owner)
		{
			if (owner != null)
				model.Parent = new DbObjectReference { Name = owner.Name, ObjectType = owner.Type, Parent = owner.Parent, Object = owner };
			Context.AddModel(model);
		}
	}
}
