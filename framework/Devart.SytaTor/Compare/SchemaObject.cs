using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// An object of a compared schema (table, view, procedure, function, trigger) with the DDL
	/// that creates it and the full names of the objects it depends on.
	/// </summary>
	public class SchemaObject : DbObject
	{
		private readonly string objectType;
		private readonly List<string> dependencies = new List<string>();

		public SchemaObject(string objectType, string schemaName, string name, string ddl, IDataConnectionSupport connectionSupport)
			: base(null, name, schemaName, connectionSupport, null)
		{
			this.objectType = objectType;
			Ddl = ddl ?? string.Empty;
		}

		/// <summary>
		/// Table, View, Procedure, Function or Trigger.
		/// </summary>
		public override string ObjectType
		{
			get { return objectType; }
		}

		/// <summary>
		/// The script that creates the object.
		/// </summary>
		public string Ddl { get; set; }

		/// <summary>
		/// The full names ("schema.name") of the objects this one uses.
		/// </summary>
		public IList<string> Dependencies
		{
			get { return dependencies; }
		}

		/// <summary>
		/// The keyword of the object's kind in DROP/CREATE/ALTER statements.
		/// </summary>
		public string Keyword
		{
			get
			{
				switch (objectType)
				{
					case SchemaObjectTypes.Table:
						return "TABLE";
					case SchemaObjectTypes.View:
						return "VIEW";
					case SchemaObjectTypes.Procedure:
						return "PROCEDURE";
					case SchemaObjectTypes.Function:
						return "FUNCTION";
					case SchemaObjectTypes.Trigger:
						return "TRIGGER";
					default:
						return objectType.ToUpperInvariant();
				}
			}
		}

		/// <summary>
		/// The name quoted for a script: [schema].[name].
		/// </summary>
		public string QuotedName
		{
			get { return string.IsNullOrEmpty(SchemaName) ? Quote(Name) : Quote(SchemaName) + "." + Quote(Name); }
		}

		/// <summary>
		/// The script that makes original (the object as the database holds it, null when it has
		/// none) into this object: CREATE for a new object; for a changed table its ALTER TABLE
		/// statements (SchemaDdl.AlterTable); for a changed module its DDL with CREATE turned into ALTER.
		/// </summary>
		public override string GetAlterText(IDbObject original)
		{
			SchemaObject existing = original as SchemaObject;
			if (existing == null)
			{
				return Ddl;
			}
			if (objectType == SchemaObjectTypes.Table)
			{
				return string.Join("\r\nGO\r\n", SchemaDdl.AlterTable(existing.QuotedName, existing.Ddl, Ddl));
			}
			return SchemaDdl.CreateToAlter(Ddl);
		}

		public string GetDropText()
		{
			return "DROP " + Keyword + " " + QuotedName;
		}

		internal static string Quote(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
	}
}
