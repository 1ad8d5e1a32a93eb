/*
 * Splits a parsed SQL Server object, function or column reference into server, database, schema,
 * object and column parts, and answers queries and comparisons on them. Each public constructor
 * resolves an ISchemaObjectNameConverter through the private one and picks a NameType. Most then
 * hand a parse node to ParseParts, which strips quotes and groups identifiers at separator tokens,
 * and to AssignParts, which fills the parts from the right. Partition functions and scalar
 * function variables set their parts directly.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

using Devart.SytaTor.Parser.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {

	public class MultiPartName {
		readonly Devart.SytaTor.ISchemaObjectNameConverter nameConverter;
		string serverName;
		string databaseName;
		string schemaName;
		string objectName;
		string columnName;
		/// <summary>
		/// Decides how AssignParts maps the parts. It is fixed at construction and stays ObjectName
		/// when no constructor branch sets it.
		/// </summary>
		readonly NameType kind;

		public MultiPartName ( Devart.Shell.IIocContainer container, SqlServerParser.ObjectNameContext name ) : this(container) {
			nameConverter = container.Resolve<Devart.SytaTor.ISchemaObjectNameConverter>();
			Devart.SytaTor.Parser.SqlServer.SqlServerParser.DmlTargetContext objectNameCtx = name.Parent as Devart.SytaTor.Parser.SqlServer.SqlServerParser.DmlTargetContext;
			// Inside a DML target, a child token of type 30 on the parent marks the name as a
			// function; otherwise it is an object name.
			kind = (objectNameCtx != null) && (objectNameCtx.GetToken(30, 0) != null) ? NameType.FunctionName : NameType.ObjectName;
			ParseParts( GetNameBase( name ) );
		}

		public MultiPartName ( Devart.Shell.IIocContainer container, ParserRuleContext name ) : this(container) {
			kind = NameType.ObjectName;
			ParseParts( GetNamePartsContext( name ) );
		}

		public MultiPartName ( Devart.Shell.IIocContainer container, SqlServerParser.ContainsFreeColumnNameContext name ) : this(container) {
			kind = NameType.Column;
			ParseParts( name.oneToFourPartName() );
		}

		public MultiPartName ( Devart.Shell.IIocContainer container, SqlServerParser.InsertColumnNameContext name ) : this(container) {
			kind = NameType.Column;
			ParseParts( name.oneToFourPartName() );
		}

		public MultiPartName ( Devart.Shell.IIocContainer container, SqlServerParser.ObjectNameOrFunctionCallContext onfc ) : this(container) {
			Devart.SytaTor.Parser.SqlServer.SqlServerParser.ObjectNameContext objectName = onfc.objectName();
			if (objectName != null) {
				// With an argument list the name is a function call. Without one it is read as a
				// column reference, so a.b becomes object a, column b.
				kind = onfc.enclosedArgumentList() != null ? NameType.FunctionName : NameType.Column;
				ParseParts( GetNameBase( objectName ) );
				return;
			}

			Devart.SytaTor.Parser.SqlServer.SqlServerParser.UserDefinedAggregateNameContext userDefinedAggregateName = onfc.userDefinedAggregateName();
			if (userDefinedAggregateName != null) {
				kind = NameType.UserDefinedAggregate;
				ParseParts( userDefinedAggregateName );
				return;
			}

			Devart.SytaTor.Parser.SqlServer.SqlServerParser.PartitionFunctionContext partitionFunction = onfc.partitionFunction();
			if (partitionFunction != null) {
				// The optional first identifier lands in DatabaseName and the second becomes
				// ObjectName. AssignParts is not used on this path.
				this.DatabaseName = partitionFunction.firstIdentifier?.GetText();
				this.ObjectName = partitionFunction.secondIdentifier.GetText();
				kind = NameType.PartitionFunction;
			}
			else if (onfc.variableToken != null) {
				kind = NameType.ScalareFunctionVariable;

				this.ObjectName = onfc.variableToken.Text;
			}
		}

		MultiPartName ( Devart.Shell.IIocContainer container ) {
			nameConverter = container.Resolve<Devart.SytaTor.ISchemaObjectNameConverter>();
		}

		public string ServerName {
			get {
				return this.serverName;
			} private set {
				this.serverName = value;
			}
		}

		public string DatabaseName {
			get {
				return this.databaseName;
			}
			private set {
				this.databaseName = value;
			}
		}

		public string SchemaName {
			get {
				return this.schemaName;
			}
			private set {
				this.schemaName = value;
			}
		}

		public string ObjectName {
			get {
				return this.objectName;
			}
			private set {
				this.objectName = value;
			}
		}

		public string ColumnName {
			get {
				return this.columnName;
			}
			private set {
				this.columnName = value;
			}
		}


		/// <summary>
		/// A null schema counts as sys here, so unqualified names also give true.
		/// </summary>
		public bool ObjectBelongsToSysSchema {
			get {
				return this.SchemaName == null || this.CheckSchema( "sys" );
			}
		}

		public bool IsColumnName {
			get {
				return this.Kind == NameType.Column;
			}
		}

		public bool IsFunctionName {
			get {
				return this.Kind == NameType.FunctionName;
			}
		}

		public bool IsTemporaryObjectName {
			get {
				return this.ObjectName != null && this.ObjectName.StartsWith( "#" );
			}
		}

		public bool IsVariableName {
			get {
				return this.ObjectName != null && this.ObjectName.StartsWith( "@" );
			}
		}

		public bool HasOnlyObjectName {
			get {
				return string.IsNullOrEmpty( this.SchemaName ) && string.IsNullOrEmpty( this.DatabaseName ) && string.IsNullOrEmpty( this.ServerName );
			}
		}

		NameType Kind {
			get {
				return this.kind;
			}
		}

		/// <summary>
		/// Compares ordinally, ignoring case. Two nulls compare equal, while null against a string
		/// does not.
		/// </summary>
		public bool CheckName ( string expected ) {
			return this.NamesEqual( this.ObjectName, expected );
		}

		public bool CheckSchema ( string expected ) {
			return this.NamesEqual( this.SchemaName, expected );
		}

		public override string ToString () {
			StringBuilder sb = new StringBuilder( 300 );
			sb.Append( string.Format( "IsFunctionName:{0}\tHasOnlyObjectName:{1}\tIsTemporaryObjectName:{2}", this.IsFunctionName, this.HasOnlyObjectName, this.IsTemporaryObjectName ) );
			if (this.ServerName != null) {
				sb.Append( "\tServerName:" + this.ServerName );
			}

			if (this.DatabaseName != null) {
				sb.Append( "\tDatabaseName:" + this.DatabaseName );
			}

			if (this.SchemaName != null) {
				sb.Append( "\tSchemaName:" + this.SchemaName );
			}

			if (this.ObjectName != null) {
				sb.Append( "\tObjectName:" + this.ObjectName );
			}

			if (this.ColumnName != null) {
				sb.Append( "\tColumnName:" + this.ColumnName );
			}

			return sb.ToString();
		}

		/// <summary>
		/// The kinds must match, and every part is compared case-insensitively with the invariant
		/// culture. A null schema stands for dbo, so x and dbo.x are equal.
		/// </summary>
		public override bool Equals ( object obj ) {
			MultiPartName other = obj as MultiPartName;
			return (other != null)
				&& (Kind == other.Kind)

				&& string.Equals( ServerName, other.ServerName, StringComparison.InvariantCultureIgnoreCase )
				&& string.Equals( DatabaseName, other.DatabaseName, StringComparison.InvariantCultureIgnoreCase )

				&& string.Equals( SchemaName ?? "dbo", other.SchemaName ?? "dbo", StringComparison.InvariantCultureIgnoreCase )
				&& string.Equals( ObjectName, other.ObjectName, StringComparison.InvariantCultureIgnoreCase )

				&& string.Equals( ColumnName, other.ColumnName, StringComparison.InvariantCultureIgnoreCase );
		}

		/// <summary>
		/// Lower-casing each part and defaulting the schema to dbo follows Equals, so x and DBO.X
		/// give the same hash.
		/// </summary>
		public override int GetHashCode () {
			return Devart.ComponentModel.HashCodeBuilder.BuildHashCode(
				Kind,
				ServerName?.ToLowerInvariant(),
				DatabaseName?.ToLowerInvariant(),
				SchemaName?.ToLowerInvariant() ?? "dbo",
				ObjectName?.ToLowerInvariant(),
				ColumnName?.ToLowerInvariant() );
		}

		bool NamesEqual ( string c, string p ) {
			return string.Compare( c, p, StringComparison.OrdinalIgnoreCase ) == 0;
		}

		/// <summary>
		/// Uses the objectNameBase child when present and falls back to the object name node
		/// itself.
		/// </summary>
		ParserRuleContext GetNameBase ( SqlServerParser.ObjectNameContext c ) {
			Devart.SytaTor.Parser.SqlServer.SqlServerParser.ObjectNameBaseContext objectNameBase = c.objectNameBase();

			return objectNameBase ?? (ParserRuleContext)c;
		}

		ParserRuleContext GetNamePartsContext ( ParserRuleContext c ) {
			SqlServerParser.ObjectNameContext objectName = c as SqlServerParser.ObjectNameContext;
			return objectName == null ? c : this.GetNameBase( objectName );
		}

		/// <summary>
		/// Walks only the node's direct children. An identifier sets the pending part, with quotes
		/// removed by the converter, and each terminal child adds the pending text, which may be
		/// empty. For db..t the list holds db, an empty string and t, so SchemaName is empty rather
		/// than null.
		/// </summary>
		void ParseParts ( ParserRuleContext c ) {
			List<string> list = new List<string>( 4 );

			if (c?.children != null) {
				string itemValue = string.Empty;
				foreach (IParseTree item in c.children) {
					SqlServerParser.IdentifierContext identifier = item as SqlServerParser.IdentifierContext;
					if (identifier != null) {
						itemValue = this.nameConverter.ClearQuotes( identifier.GetText() );

						continue;
					}

					if (item is TerminalNodeImpl) {
						list.Add( itemValue );
						itemValue = string.Empty;
					}
				}

				// An empty final part is dropped, so a trailing separator adds nothing.
				if (itemValue != string.Empty) {
					list.Add( itemValue );
				}
			}

			this.AssignParts( list );
		}

		/// <summary>
		/// Fills the parts right to left from the last item. For objects, functions and aggregates
		/// the last item is the object, then schema, database and server; for columns it is the
		/// column, then object, schema and database, and the server stays null. Items beyond four
		/// are ignored.
		/// </summary>
		void AssignParts ( List<string> items ) {
			int count = items.Count;
			switch (this.Kind) {
				case NameType.ObjectName:
				case NameType.FunctionName:
				case NameType.UserDefinedAggregate:
					this.ColumnName = null;
					this.ObjectName = count > 0 ? items[count - 1] : null;
					this.SchemaName = count > 1 ? items[count - 2] : null;
					this.DatabaseName = count > 2 ? items[count - 3] : null;
					this.ServerName = count > 3 ? items[count - 4] : null;
					break;
				case NameType.Column:
					this.ColumnName = count > 0 ? items[count - 1] : null;
					this.ObjectName = count > 1 ? items[count - 2] : null;
					this.SchemaName = count > 2 ? items[count - 3] : null;
					this.DatabaseName = count > 3 ? items[count - 4] : null;
					this.ServerName = null;
					break;
			}
		}

		/// <summary>
		/// Only ObjectName, FunctionName, UserDefinedAggregate and Column drive AssignParts.
		/// </summary>
		enum NameType {
			ObjectName,
			Column,
			FunctionName,
			UserDefinedAggregate,
			PartitionFunction,
			ScalareFunctionVariable
		}
	}
}
