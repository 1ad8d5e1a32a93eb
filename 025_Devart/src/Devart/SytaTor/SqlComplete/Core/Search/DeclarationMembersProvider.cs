/*
 * Loads the declarations the completion code searches for one SQL Server database: every database
 * on the server, plus the schemas and user objects of the given one. Two queries run through
 * QueryHelper. The first one fixes current, the database declaration that becomes the parent of
 * every schema the second query builds. A schema is created the first time its name appears and
 * reused after that, and everything goes into one IncompletesStorage in the order read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Reads the declarations of a SQL Server database's catalogue: the databases, the schemas and
	/// the tables, views, routines, sequences and synonyms (with the names of their base objects);
	/// a scalar function has its result's data type.
	/// </summary>
	internal class DeclarationMembersProvider : IDeclarationMembersProvider
	{
		private const string DatabasesQuery = "SELECT name FROM sys.databases ORDER BY name";

		/// <summary>
		/// The LEFT JOINs keep a row for a schema with no objects, with its object columns null;
		/// parameter_id 0 is a function's return value, which gives return_type for scalar
		/// functions.
		/// </summary>
		private const string ObjectsQuery =
			"SELECT s.name AS schema_name, o.name AS object_name, o.type AS object_type, sn.base_object_name, TYPE_NAME(r.user_type_id) AS return_type\r\n" +
			"FROM sys.schemas s\r\n" +
			"  LEFT JOIN sys.objects o ON o.schema_id = s.schema_id AND o.is_ms_shipped = 0\r\n" +
			"    AND o.type IN ('U', 'V', 'P', 'PC', 'FN', 'FS', 'IF', 'TF', 'FT', 'SN', 'SO')\r\n" +
			"  LEFT JOIN sys.synonyms sn ON sn.object_id = o.object_id\r\n" +
			"  LEFT JOIN sys.parameters r ON r.object_id = o.object_id AND r.parameter_id = 0\r\n" +
			"ORDER BY s.name, o.name";

		public IncompletesStorage GetDeclarations(IDataConnectionSupport connectionSupport, string database)
		{
			var storage = new IncompletesStorage();
			IDeclaration current = null;
			QueryHelper.ExecuteReader(connectionSupport, DatabasesQuery, null, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					var declaration = new Declaration(GetString(reader, 0), DeclarationType.Database, null);
					storage.Add(declaration);
					// Compared without case, so mydb picks the listed MyDb; if several names
					// match, the last one read is kept.
					if (string.Equals(declaration.Name, database, StringComparison.OrdinalIgnoreCase))
					{
						current = declaration;
					}
				}
			}, database);
			// A database missing from the list still gets a declaration, so schemas always have a
			// parent.
			if (current == null)
			{
				current = new Declaration(database, DeclarationType.Database, null);
				storage.Add(current);
			}
			var schemas = new Dictionary<string, IDeclaration>(StringComparer.OrdinalIgnoreCase);
			QueryHelper.ExecuteReader(connectionSupport, ObjectsQuery, null, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					string schemaName = GetString(reader, 0);
					IDeclaration schema;
					if (!schemas.TryGetValue(schemaName, out schema))
					{
						schemas.Add(schemaName, schema = new Declaration(schemaName, DeclarationType.Schema, current));
						storage.Add(schema);
					}
					string name = GetString(reader, 1);
					// A null object name is the empty-schema row from the LEFT JOIN: the schema is
					// kept and the row adds no object.
					if (name == null)
					{
						continue;
					}
					BitSet type = GetDeclarationType(GetString(reader, 2));
					string returnType = GetString(reader, 4);
					// Synonyms keep their base object name and the kinds they may point to; other
					// objects that have a return-value row also carry its type.
					storage.Add(type == DeclarationType.Synonym
						? new ReferenceDeclaration(name, type, schema, GetString(reader, 3), CodeContext.TypesTree.TableSourceTypes | DeclarationType.Routine | DeclarationType.Sequence)
						: returnType != null ? new TypedDeclaration(name, type, schema, new DataTypeInfo(returnType)) : new Declaration(name, type, schema));
				}
			}, database);
			return storage;
		}

		private static string GetString(IDataReader reader, int ordinal)
		{
			// The type column is char(2), so 'P ' trims to 'P' before the switch; Convert.ToString
			// turns non-string columns into text.
			return reader.IsDBNull(ordinal) ? null : Convert.ToString(reader.GetValue(ordinal)).Trim();
		}

		/// <summary>
		/// The declaration kind of a sys.objects type code.
		/// </summary>
		internal static BitSet GetDeclarationType(string typeCode)
		{
			switch (typeCode)
			{
				case "V": return DeclarationType.View;
				case "P":
				case "PC": return DeclarationType.Procedure;
				case "FN":
				case "FS": return DeclarationType.Function;
				case "IF":
				case "TF":
				case "FT": return DeclarationType.TableValuedFunction;
				case "SN": return DeclarationType.Synonym;
				case "SO": return DeclarationType.Sequence;
				// 'U' and any code not listed become Table.
				default: return DeclarationType.Table;
			}
		}
	}
}
