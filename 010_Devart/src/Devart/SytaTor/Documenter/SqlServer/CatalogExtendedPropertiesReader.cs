using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of the extended properties of schema objects and their members:
	/// schema_name and object_name (with its type code, when the row has one) name the object;
	/// a member name column (column_name, index_name, parameter_name, ...) names the member
	/// the property belongs to; a row with a "parent" column only names a database-level object.
	/// </summary>
	internal abstract class CatalogExtendedPropertiesReader : ExtendedPropertiesReader
	{
		private static readonly string[] MemberColumns = { "column_name", "index_name", "parameter_name", "trigger_name", "constraint_name", "member_name" };

		private readonly DbObjectType memberType;

		protected CatalogExtendedPropertiesReader(string name, DbObjectType ownerType, DbObjectType memberType)
			: base(name, new[] { memberType != null ? ownerType | memberType : ownerType })
		{
			this.memberType = memberType;
			OwnerKind = ownerType;
		}

		/// <summary>
		/// The kind of the objects whose properties (or whose members' properties) are read.
		/// </summary>
		public DbObjectType OwnerKind { get; private set; }

		protected abstract string SelectQuery();

		public override string BuildQuery(string schema)
		{
			return CatalogQuery.Prepare(SelectQuery(), GetServerProperties(), OwnerKind);
		}

		public override void Read(IDataReader reader)
		{
			SqlExtendedPropertyModel model = CreateExtendedProperty(reader);
			string objectName = reader.GetValue<string>("object_name", null);
			if (objectName == null)
			{
				string parent = reader.GetValue<string>("parent", null);
				if (string.IsNullOrEmpty(parent))
					return;
				model.Parent = new DbObjectReference { Name = parent, ObjectType = OwnerKind, Parent = new DbObjectReference { Name = Context.GetDatabaseName(), ObjectType = DbObjectType.Database } };
				AddExtendedProperty(model, null);
				return;
			}
			DbObjectType ownerType = BaseObjectType.ParseTypeCode(reader.GetValue<string>("type", null), false) ?? OwnerKind;
			string member = memberType != null ? reader.GetFirstValue(MemberColumns) : null;
			model.Parent = CreateParentReference(reader.GetValue<string>("schema_name", null), objectName, member, ownerType, member != null ? memberType : null);
			AddExtendedProperty(model, null);
		}
	}
}
