/*
 * Turns a database object into the T-SQL that drops it and runs that text on the object's
 * connection. DeleteObject asks GetDropText for the statement and passes it, with the object's
 * Owner, to QueryHelper.ExecuteScalar. Names are bracket-quoted by the ISchemaObjectNameConverter
 * registered for the connection's provider, which is resolved anew on each call. Columns and
 * indexes are dropped through their owning object (OwnerObject). Any type the switch does not
 * know, or a column or index without an owner, throws NotSupportedException before anything is
 * executed.
 */
using System;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The objects of a SQL Server connection: DeleteObject runs the object's DROP statement in
	/// its database.
	/// </summary>
	public class SqlDbObjectHierarchy : IDbObjectHierarchy
	{
		private readonly IDataConnectionSupport connectionSupport;

		public SqlDbObjectHierarchy(IDataConnectionSupport connectionSupport)
		{
			this.connectionSupport = connectionSupport;
		}

		public void DeleteObject(IDbObject dbObject, bool refreshParent)
		{
			QueryHelper.ExecuteScalar(connectionSupport, GetDropText(dbObject), dbObject.Owner);
		}

		/// <summary>
		/// DROP TABLE/VIEW/PROCEDURE/FUNCTION/TRIGGER/SYNONYM/SEQUENCE [schema].[name]; a column is
		/// dropped with ALTER TABLE, an index with DROP INDEX ... ON its table.
		/// </summary>
		/// <exception cref="NotSupportedException">The object's type cannot be dropped so.</exception>
		public string GetDropText(IDbObject dbObject)
		{
			ISchemaObjectNameConverter names = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			// Empty schema names are dropped by Build, so an object without a schema gives just
			// [Name], and a "]" inside a name is doubled.
			string name = names.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, dbObject.SchemaName, dbObject.Name);
			IDbObject parent = dbObject.OwnerObject;
			// ObjectType is matched by exact, case-sensitive text, so "table" does not match
			// "Table" and ends in the exception below.
			switch (dbObject.ObjectType)
			{
				case "Table":
					return "DROP TABLE " + name;
				case "View":
					return "DROP VIEW " + name;
				case "Procedure":
					return "DROP PROCEDURE " + name;
				case "Function":
				case "ScalarFunction":
				case "TableValuedFunction":
				case "AggregateFunction":
					return "DROP FUNCTION " + name;
				case "Trigger":
					return "DROP TRIGGER " + name;
				case "Synonym":
					return "DROP SYNONYM " + name;
				case "Sequence":
					return "DROP SEQUENCE " + name;
				case "Column":
					if (parent != null)
					{
						// E.g. column Price of dbo.Items gives ALTER TABLE [dbo].[Items] DROP
						// COLUMN [Price]; only the column's own name goes after DROP COLUMN.
						return "ALTER TABLE " + names.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, parent.SchemaName, parent.Name) + " DROP COLUMN " + names.Build(SchemaObjectNameFormat.Name, ValidateOptions.None, QuoteKind.Brackets, dbObject.Name);
					}
					break;
				case "Index":
					if (parent != null)
					{
						// E.g. index IX_Items_Name on dbo.Items gives DROP INDEX [IX_Items_Name]
						// ON [dbo].[Items].
						return "DROP INDEX " + names.Build(SchemaObjectNameFormat.Name, ValidateOptions.None, QuoteKind.Brackets, dbObject.Name) + " ON " + names.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, parent.SchemaName, parent.Name);
					}
					break;
			}
			throw new NotSupportedException(string.Format("A {0} cannot be dropped here.", dbObject.ObjectType));
		}
	}
}
