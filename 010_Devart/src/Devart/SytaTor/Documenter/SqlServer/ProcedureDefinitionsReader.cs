/*
 * Adds definition text to procedure models that were read earlier, storing it in their property
 * bag under the catalog definition key. BeforeFetch must run before any Read, because it loads the
 * procedure collection that Read searches. Each row is matched by procedure name and schema, and
 * its text is appended to any text already stored. This way a definition split over several rows
 * is joined in the order the rows arrive.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The definitions of the procedures read before it, kept on their models for their
	/// scripts; before 2005 a definition comes in several rows (syscomments), which are joined.
	/// </summary>
	internal class ProcedureDefinitionsReader : ServerReaderBase
	{
		/// <summary>
		/// Filled by BeforeFetch; Read would fail with a null reference if called before it.
		/// </summary>
		private IDescribeModelCollection procedures;

		public ProcedureDefinitionsReader()
			: base("Procedure Definitions")
		{
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			// Takes the Procedure collection from the shared context, so the procedure reader must
			// already have filled it.
			procedures = Context.GetCollection(this, DbObjectType.Procedure);
		}

		public override string GetQuery(string contextDB)
		{
			return IsAzure() ? Queries.ProcedureMainDefinition2005Azure : IsSql2005() ? Queries.ProcedureMainDefinition2005 : Queries.ProcedureDefinition2000;
		}

		public override void Read(IDataReader reader)
		{
			string schemaName = reader.GetValue<string>("schema_name", null);
			string name = reader.GetValue<string>("procedure_name", null);
			string definition = reader.GetValue<string>("definition", null);
			// Rows with no name or with empty text add nothing; a row that matches no procedure is
			// also dropped when the loop ends.
			if (name == null || string.IsNullOrEmpty(definition))
				return;
			foreach (IDbObjectModel procedure in procedures)
			{
				// Names are compared ignoring case, and a procedure with no parent matches any
				// schema; only the first match is updated.
				if (string.Equals(procedure.Name, name, System.StringComparison.OrdinalIgnoreCase) && (procedure.Parent == null || string.Equals(procedure.Parent.Name, schemaName, System.StringComparison.OrdinalIgnoreCase)))
				{
					string before = procedure.Properties.GetProperty<string>(CatalogObjectsReader.DefinitionProperty, null);
					// On the first row before is null and null plus a string is that string, so
					// "CREATE PROC p AS" then " SELECT 1" gives "CREATE PROC p AS SELECT 1".
					procedure.Properties.SetProperty<string>(CatalogObjectsReader.DefinitionProperty, before + definition);
					return;
				}
			}
		}
	}
}
