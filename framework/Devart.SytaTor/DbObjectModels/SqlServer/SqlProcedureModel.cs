using System;
using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a stored procedure of SQL Server.
	/// </summary>
	public class SqlProcedureModel : SourceObjectModel
	{
		public SqlProcedureModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Procedure, location)
		{
		}

		/// <summary>
		/// The number of a numbered body (name;2); 1 for the procedure itself.
		/// </summary>
		public int Number { get; set; } = 1;

		public bool IsEncrypted { get; set; }

		public DateTime CreateDate { get; set; }

		public DateTime ModifyDate { get; set; }

		/// <summary>
		/// SET QUOTED_IDENTIFIER was on when the procedure was created.
		/// </summary>
		public bool AnsiQuotes { get; set; }

		/// <summary>
		/// SET ANSI_NULLS was on when the procedure was created.
		/// </summary>
		public bool AnsiNulls { get; set; }

		/// <summary>
		/// WITH RECOMPILE.
		/// </summary>
		public bool Recompile { get; set; }

		/// <summary>
		/// The assembly class and method of a CLR procedure.
		/// </summary>
		public IList<string> EntityName { get; set; }

		/// <summary>
		/// The EXECUTE AS principal (OWNER, a user name) or null.
		/// </summary>
		public string ExecuteAs { get; set; }

		public bool IsNativeCompilation { get; set; }

		public bool IsSchemaBound { get; set; }

		/// <summary>
		/// FOR REPLICATION (a replication-filter procedure).
		/// </summary>
		public bool ForReplication { get; set; }

		/// <summary>
		/// The procedure's CREATE PROCEDURE text (the definition slot).
		/// </summary>
		public string Definition
		{
			get { return GetCachedString(DefinitionSlot); }
		}
	}
}
