using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// Base of the readers of the members of schema objects that the documentation lists by
	/// name (indexes, constraints, triggers, statistics, parameters, ...): each row names its
	/// owner by schema_name and object_name (or table_name, parent_name) and the member by its
	/// name column; a member whose owner was not read is left out.
	/// </summary>
	internal abstract class CatalogMembersReader : ObjectMembersReader
	{
		private static readonly string[] OwnerColumns = { "object_name", "table_name", "parent_name", "parent_object_name", "function_name", "procedure_name", "routine_name" };
		private static readonly string[] MemberColumns = { "index_name", "constraint_name", "trigger_name", "statistic_name", "statistics_name", "parameter_name", "key_name", "name" };

		protected CatalogMembersReader(string name, DbObjectType ownerType, DbObjectType memberType)
			: base(ownerType, name)
		{
			MemberType = memberType;
		}

		/// <summary>
		/// The kind of the members read.
		/// </summary>
		public DbObjectType MemberType { get; private set; }

		/// <summary>
		/// The query of Queries that reads the members for the server's version.
		/// </summary>
		protected abstract string SelectQuery();

		public override string BuildQuery(string schema)
		{
			return CatalogQuery.Prepare(SelectQuery(), GetServerProperties(), OwnerType);
		}

		public override void Read(IDataReader reader)
		{
			string owner = reader.GetFirstValue(OwnerColumns);
			string name = reader.GetFirstValue(MemberColumns);
			if (owner == null || string.IsNullOrEmpty(name))
				return;
			var model = new DbObjectModel(new ObjectModelName(Context.NameConverter, null), MemberType, CreateModelContext());
			model.Name = name;
			AddToOwner(model, reader.GetValue<string>("schema_name", null), owner);
		}
	}
}
