using System.Collections.Generic;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A SQL Server table read for a script: its CREATE script, its columns, its primary and
	/// unique keys (name and definition) for scripts that drop and re-create them, its foreign
	/// keys (name and definition) and the names of its CHECK constraints. As an IDbTable it answers its database and schema-qualified name; as
	/// an object its schema (Owner) and bare name.
	/// </summary>
	public class SqlTable : SchemaObject, IDbTable
	{
		private readonly List<IDbColumn> columns = new List<IDbColumn>();
		private readonly List<KeyValuePair<string, string>> keyConstraints = new List<KeyValuePair<string, string>>();
		private readonly List<string> primaryKeyColumns = new List<string>();
		private readonly List<KeyValuePair<string, string>> foreignKeys = new List<KeyValuePair<string, string>>();
		private readonly List<string> checkConstraints = new List<string>();

		public SqlTable(string schemaName, string name, string ddl, IDataConnectionSupport connectionSupport)
			: base(SchemaObjectTypes.Table, schemaName, name, ddl, connectionSupport)
		{
		}

		public IList<IDbColumn> Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// Key name and definition, e.g. PK_Orders and PRIMARY KEY ([id]).
		/// </summary>
		public IList<KeyValuePair<string, string>> KeyConstraints
		{
			get { return keyConstraints; }
		}

		/// <summary>
		/// The columns of the primary key in key order, as the comparison side read them (a data
		/// comparison pairs the rows by them).
		/// </summary>
		public IList<string> PrimaryKeyColumns
		{
			get { return primaryKeyColumns; }
		}

		/// <summary>
		/// The table's foreign keys, name and definition (e.g. FK_Orders_Customers and FOREIGN KEY
		/// ([customer_id]) REFERENCES [dbo].[Customers] ([id])), as the comparison side read them (a
		/// data synchronization disables or drops them while it changes the rows).
		/// </summary>
		public IList<KeyValuePair<string, string>> ForeignKeys
		{
			get { return foreignKeys; }
		}

		/// <summary>
		/// The names of the table's CHECK constraints, as the comparison side read them (a data
		/// synchronization disables them while it changes the rows).
		/// </summary>
		public IList<string> CheckConstraints
		{
			get { return checkConstraints; }
		}

		public VersionedTemporalTableType TemporalType { get; set; }

		/// <summary>
		/// True for a system-versioned temporal table.
		/// </summary>
		public bool IsSystemVersioning
		{
			get { return TemporalType == VersionedTemporalTableType.SystemVersionedTemporalTable; }
		}

		/// <summary>
		/// The history table of a system-versioned table; null otherwise.
		/// </summary>
		public SqlTable HistoryTable { get; set; }

		long IDbTable.ObjectId
		{
			get { return ObjectId; }
		}

		/// <summary>
		/// The data tools read the table's name as qualified by its schema: [schema].[name].
		/// </summary>
		string IDbTable.Name
		{
			get { return QuotedName; }
		}

		/// <summary>
		/// The data tools read the owner as the database that holds the table (the one it was read
		/// from, else its connection's).
		/// </summary>
		string IDbTable.Owner
		{
			get { return Database != null ? Database.Name : ConnectionSupport != null ? ConnectionSupport.Database : null; }
		}
	}
}
