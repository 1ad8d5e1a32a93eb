/*
 * Describes one catalog object found by a search: its owner, schema, name, type and parent, with
 * FoundText starting empty. FullName delegates to the name converter when one is given.
 */
using System.Linq;

namespace Devart.SytaTor
{
	/// <summary>
	/// An object a find provider read from the catalog.
	/// </summary>
	public class DbObjectInfo : IFindObjectResult
	{
		private readonly ISchemaObjectNameConverter nameConverter;

		public DbObjectInfo(string owner, string schema, string name, string objectType, string parentName, string parentType, ISchemaObjectNameConverter nameConverter)
		{
			Owner = owner;
			Schema = schema;
			Name = name;
			ObjectType = objectType;
			ParentName = parentName;
			ParentType = parentType;
			this.nameConverter = nameConverter;
			FoundText = string.Empty;
		}

		public string Owner { get; private set; }

		public string Schema { get; private set; }

		public string Name { get; private set; }

		public string ObjectType { get; private set; }

		public string ParentName { get; private set; }

		public string ParentType { get; private set; }

		public string FoundText { get; set; }

		public IDataConnectionSupport ConnectionSupport { get; set; }

		public string FullName
		{
			get
			{
				// Without a converter, the non-empty parts are joined with dots. For example,
				// schema "dbo", no parent and name "Orders" give "dbo.Orders", and schema "dbo",
				// parent "Orders" and name "IX_Date" give "dbo.Orders.IX_Date".
				return nameConverter != null
					? nameConverter.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.None, Schema, ParentName, Name)
					: string.Join(".", new[] { Schema, ParentName, Name }.Where(p => !string.IsNullOrEmpty(p)));
			}
		}

		public override string ToString()
		{
			// The owner is prefixed even when it is null or empty, which gives a leading dot such
			// as ".dbo.Orders".
			return Owner + "." + FullName;
		}
	}
}
