using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of the indexes and constraints of the objects of one kind: each row
	/// names its owner by schema_name and parent_name, itself by name, and its kind by the
	/// sys.objects type code in "type" (IX for an index that is no constraint); the member is
	/// hung under the owner read before it in the same context.
	/// </summary>
	internal abstract class ChildObjectsReaderBase : ObjectsReaderBase
	{
		private readonly bool readIndexes;
		private readonly bool readConstraints;

		/// <param name="ownerType">The kind of the objects whose members are read.</param>
		/// <param name="readIndexes">Whether the indexes (type IX) are kept.</param>
		/// <param name="readConstraints">Whether the keys and constraints are kept.</param>
		protected ChildObjectsReaderBase(DbObjectType ownerType, string name, bool readIndexes, bool readConstraints)
			: base(name)
		{
			OwnerType = ownerType;
			this.readIndexes = readIndexes;
			this.readConstraints = readConstraints;
		}

		public DbObjectType OwnerType { get; private set; }

		public override void Read(IDataReader reader)
		{
			string code = reader.GetValue<string>("type", "IX").Trim();
			DbObjectType kind = code == "IX" ? DbObjectType.Index : BaseObjectType.ParseTypeCode(code, false);
			if (kind == null || (kind == DbObjectType.Index ? !readIndexes : !readConstraints))
				return;
			AddMember(reader, kind);
		}

		/// <summary>
		/// Hangs a member of the given kind, named by the row's name column, under its owner;
		/// a member whose owner was not read is left out.
		/// </summary>
		protected void AddMember(IDataReader reader, DbObjectType kind)
		{
			string schemaName = reader.GetValue<string>("schema_name", null);
			string parentName = reader.GetValue<string>("parent_name", null);
			IDbObjectModel owner = null;
			foreach (IDbObjectModel model in Context.GetCollection(this, OwnerType))
			{
				if (string.Equals(model.Name, parentName, StringComparison.OrdinalIgnoreCase) && (model.Parent == null || string.Equals(model.Parent.Name, schemaName, StringComparison.OrdinalIgnoreCase)))
				{
					owner = model;
					break;
				}
			}
			if (owner == null)
				return;
			var member = new DbObjectModel(new ObjectModelName(Context.NameConverter, null), kind, GetModelOwner());
			member.Name = reader.GetString(reader.GetOrdinal("name"));
			member.IsSystem = reader.GetValue<bool>("is_system", false);
			member.Parent = new DbObjectReference { Name = owner.Name, ObjectType = owner.Type, Parent = owner.Parent, Object = owner };
			Context.AddModel(member);
		}
	}
}
