/*
 * Fill makes a single pass over the tokens that Tokenize produces, matching each position against
 * three checks in turn: a CREATE/ALTER header, a keyword followed by a name, and a qualified name
 * followed by "(". The current field is the only state shared across iterations. Each header
 * replaces it with a new model, and every reference found afterwards attaches to that model until
 * the next header. Schema models are looked up or made by GetSchema and cached per call, so
 * objects that name the same schema share one model. ReadName supplies the parts of each
 * multi-part name, and Span turns those parts into a script position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels;

namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// Reads the objects a script creates or alters (CREATE/ALTER VIEW, PROCEDURE, FUNCTION,
	/// TRIGGER, TABLE, SYNONYM) and, with DetectDependencies, the names each one uses: the tables
	/// and views after FROM, JOIN, UPDATE, INTO, DELETE, MERGE and a synonym's FOR (ForeignKey
	/// references) and the procedures and functions after EXEC or called by a qualified name
	/// (Proc references), each with its place in the script. Objects go below a schema model (the
	/// name's own schema, else the connection's default schema), which is a root of the
	/// repository. Comments and string literals are skipped.
	/// </summary>
	public class ScriptObjectMapper : IObjectMapper
	{
		/// <summary>
		/// Matching ignores case, so "create proc" works, and PROC and PROCEDURE give the same
		/// type. A kind word missing from this map, such as INDEX, means the statement is not read
		/// as a header and falls through to the other checks.
		/// </summary>
		private static readonly Dictionary<string, DbObjectType> CreatedKinds = new Dictionary<string, DbObjectType>(StringComparer.OrdinalIgnoreCase)
		{
			{ "VIEW", DbObjectType.View },
			{ "PROCEDURE", DbObjectType.Procedure },
			{ "PROC", DbObjectType.Procedure },
			{ "FUNCTION", DbObjectType.Function },
			{ "TRIGGER", DbObjectType.Trigger },
			{ "TABLE", DbObjectType.Table },
			{ "SYNONYM", DbObjectType.Synonym }
		};

		/// <summary>
		/// The name after one of these words is recorded as a Table reference of type ForeignKey.
		/// The FOR of a synonym is handled separately in Fill.
		/// </summary>
		private static readonly HashSet<string> TableKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"FROM", "JOIN", "UPDATE", "INTO", "MERGE"
		};

		/// <summary>
		/// The name after EXEC or EXECUTE is recorded as a Procedure reference of type Proc.
		/// </summary>
		private static readonly HashSet<string> ProcKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"EXEC", "EXECUTE"
		};

		public void Fill(IObjectRepository repository, RepositoryOptions options)
		{
			// The mapper needs the script text, so a connection of any other kind is rejected with
			// ArgumentException.
			IScriptSourceConnection connection = options.Connection as IScriptSourceConnection;
			if (connection == null)
			{
				throw new ArgumentException("The script mapper reads a script connection.", "options");
			}
			string defaultDatabase, defaultSchema;
			// When no default owner is set, TryGetValue leaves the value null. A null schema then
			// becomes the empty-named schema in GetSchema, and a null database gives the schema no
			// database parent.
			connection.DefaultOwners.TryGetValue(DbObjectType.Database, out defaultDatabase);
			connection.DefaultOwners.TryGetValue(DbObjectType.Schema, out defaultSchema);
			// When there is no location, every ScriptLocation made here gets Guid.Empty and a null
			// moniker.
			Guid provider = connection.Location != null ? connection.Location.Provider : Guid.Empty;
			string moniker = connection.Location != null ? connection.Location.Moniker : null;

			List<Token> tokens = Tokenize(connection.Script);
			// The key is the schema name alone, compared without case, so "dbo" and "DBO" share
			// one model. The database of the first name that creates a schema becomes its parent,
			// and later names do not change it.
			var schemas = new Dictionary<string, DbObjectModel>(StringComparer.OrdinalIgnoreCase);
			// Nothing resets this between batches, so references in a later part of the script
			// stay with the last object created until another header appears.
			DbObjectModel current = null;
			int i = 0;
			while (i < tokens.Count)
			{
				Token token = tokens[i];
				DbObjectType createdKind;
				if (token.IsWord("CREATE") || token.IsWord("ALTER"))
				{
					int k = i + 1;
					// CREATE OR ALTER and CREATE OR REPLACE are skipped over, which leaves k on
					// the kind word. The bound check keeps k + 1 inside the list.
					if (k + 1 < tokens.Count && tokens[k].IsWord("OR") && (tokens[k + 1].IsWord("ALTER") || tokens[k + 1].IsWord("REPLACE")))
					{
						k += 2;
					}
					// Only a plain word counts as the kind, so a quoted [VIEW] is not taken as
					// one.
					if (k < tokens.Count && tokens[k].Kind == TokenKind.Word && CreatedKinds.TryGetValue(tokens[k].Text, out createdKind))
					{
						int next;
						List<Token> parts = ReadName(tokens, k + 1, out next);
						// An empty list means a symbol follows the kind word. The header is then
						// dropped, and the CREATE token goes on to the checks below.
						if (parts.Count > 0)
						{
							// Parts are read from the right. For CREATE VIEW db.sales.v the name
							// is v, the schema sales and the database db. For CREATE VIEW v the
							// defaults are used. With four parts, the first one is ignored.
							string schema = parts.Count >= 2 ? parts[parts.Count - 2].Text : defaultSchema;
							DbObjectModel schemaModel = GetSchema(repository, schemas, schema, parts.Count >= 3 ? parts[parts.Count - 3].Text : defaultDatabase, provider, moniker);
							current = new DbObjectModel(new ObjectModelName(null) { Name = parts[parts.Count - 1].Text }, createdKind, new ScriptLocation(provider, moniker, Span(parts), LocationType.TempScript));
							// The reference carries the schema's own parent, so the chain reads
							// object, then schema, then database.
							current.Parent = new DbObjectReference { Name = schemaModel.Name, ObjectType = DbObjectType.Schema, Object = schemaModel, Parent = schemaModel.Parent };
							schemaModel.Members.Add(current);
							repository.AddObject(current, false);
							// Resuming after the name keeps its parts from being read again as a
							// reference or a call.
							i = next;
							continue;
						}
					}
				}
				// FOR counts only while the current object is a synonym, so CREATE SYNONYM s FOR
				// dbo.t records dbo.t as a Table reference. Any other FOR is ignored here.
				if (options.DetectDependencies && token.Kind == TokenKind.Word && (TableKeywords.Contains(token.Text) || ProcKeywords.Contains(token.Text) || (token.IsWord("FOR") && current != null && current.ObjectType == DbObjectType.Synonym)))
				{
					int next;
					List<Token> parts = ReadName(tokens, i + 1, out next);
					// A variable, a derived table or a keyword after FROM names no object.
					if (parts.Count > 0 && !parts[0].Text.StartsWith("@", StringComparison.Ordinal) && !parts[0].Text.StartsWith("#", StringComparison.Ordinal))
					{
						bool proc = ProcKeywords.Contains(token.Text);
						// The reference is passed by ref because AddReference may create the
						// script's own object. For example, EXEC dbo.p gives a Proc reference p
						// whose owner is schema dbo.
						AddReference(repository, schemas, ref current, parts, proc ? DbObjectType.Procedure : DbObjectType.Table, proc ? DbObjectReferenceType.Proc : DbObjectReferenceType.ForeignKey, defaultSchema, defaultDatabase, provider, moniker);
						// Skipping the whole name keeps "dbo.p(" from also being recorded as a
						// function call.
						i = next;
						continue;
					}
				}
				if (options.DetectDependencies && token.Kind == TokenKind.Word)
				{
					// A qualified name followed by "(" is a call of a user function.
					int next;
					List<Token> parts = ReadName(tokens, i, out next);
					// At least two parts are required, so single-word calls such as built-ins are
					// not recorded. For example, dbo.f(1) gives a Function reference f in schema
					// dbo, and next stays on "(".
					if (parts.Count >= 2 && next < tokens.Count && tokens[next].Text == "(")
					{
						AddReference(repository, schemas, ref current, parts, DbObjectType.Function, DbObjectReferenceType.Proc, defaultSchema, defaultDatabase, provider, moniker);
						i = next;
						continue;
					}
					// A qualified name that is not a call is skipped as a whole, so its later
					// parts are not checked again one by one as keywords.
					if (parts.Count > 1)
					{
						i = next;
						continue;
					}
				}
				i++;
			}
		}

		private void AddReference(IObjectRepository repository, Dictionary<string, DbObjectModel> schemas, ref DbObjectModel current, List<Token> parts, DbObjectType kind, DbObjectReferenceType referenceType, string defaultSchema, string defaultDatabase, Guid provider, string moniker)
		{
			// Passing current by ref lets Fill keep using this unnamed procedure for every later
			// reference until a header replaces it. Because of this, the object is created only
			// once.
			if (current == null)
			{
				// Code outside any CREATE statement belongs to the script itself.
				DbObjectModel schemaModel = GetSchema(repository, schemas, defaultSchema, defaultDatabase, provider, moniker);
				current = new DbObjectModel(new ObjectModelName(null) { Name = string.Empty }, DbObjectType.Procedure, new ScriptLocation(provider, moniker, TextSpan.Empty, LocationType.TempScript));
				current.Parent = new DbObjectReference { Name = schemaModel.Name, ObjectType = DbObjectType.Schema, Object = schemaModel, Parent = schemaModel.Parent };
				schemaModel.Members.Add(current);
				repository.AddObject(current, false);
			}
			DbObjectReference owner = null;
			// Unlike created objects, a reference gets no default schema. For example, db.dbo.t
			// gives t with owner dbo (Schema), whose parent is db (Database). A bare t gets a null
			// owner.
			if (parts.Count >= 3)
			{
				owner = new DbObjectReference { Name = parts[parts.Count - 3].Text, ObjectType = DbObjectType.Database };
			}
			if (parts.Count >= 2)
			{
				owner = new DbObjectReference { Name = parts[parts.Count - 2].Text, ObjectType = DbObjectType.Schema, Parent = owner };
			}
			current.References.Add(new DbObjectReference
			{
				Name = parts[parts.Count - 1].Text,
				ObjectType = kind,
				Parent = owner,
				ReferenceType = referenceType,
				Location = new ScriptLocation(provider, moniker, Span(parts), LocationType.TempScript)
			});
		}

		private static DbObjectModel GetSchema(IObjectRepository repository, Dictionary<string, DbObjectModel> schemas, string schema, string database, Guid provider, string moniker)
		{
			// A null schema shares the empty-name key, so every unqualified object without a
			// default schema falls under one model.
			schema = schema ?? string.Empty;
			DbObjectModel schemaModel;
			// Only the first call for a name builds the model and adds it to the repository. Later
			// calls return the cached model and ignore the database passed in.
			if (!schemas.TryGetValue(schema, out schemaModel))
			{
				schemaModel = new DbObjectModel(new ObjectModelName(null) { Name = schema }, DbObjectType.Schema, new ScriptLocation(provider, moniker, TextSpan.Empty, LocationType.TempScript));
				if (!string.IsNullOrEmpty(database))
				{
					schemaModel.Parent = new DbObjectReference { Name = database, ObjectType = DbObjectType.Database };
				}
				schemas.Add(schema, schemaModel);
				repository.AddObject(schemaModel, true);
			}
			return schemaModel;
		}

		/// <summary>
		/// The parts of a multi-part name starting at index; next is the token after it.
		/// </summary>
		private static List<Token> ReadName(List<Token> tokens, int index, out int next)
		{
			// When the token at index is not a name, the list comes back empty and next stays at
			// index.
			var parts = new List<Token>();
			next = index;
			while (next < tokens.Count && (tokens[next].Kind == TokenKind.Word || tokens[next].Kind == TokenKind.QuotedName))
			{
				parts.Add(tokens[next]);
				next++;
				// The loop continues only when a dot is followed by another name part. So "a.b.c"
				// gives three parts, while "a..b" and a trailing "a." stop at a and leave next on
				// the dot.
				if (next + 1 < tokens.Count && tokens[next].Text == "." && (tokens[next + 1].Kind == TokenKind.Word || tokens[next + 1].Kind == TokenKind.QuotedName))
				{
					next++;
					continue;
				}
				break;
			}
			return parts;
		}

		private static TextSpan Span(List<Token> parts)
		{
			// The caller must pass at least one part. Points are (column, line), both counted from
			// zero. The end column adds Length, so the brackets or quotes of a quoted name are
			// inside the span.
			Token first = parts[0], last = parts[parts.Count - 1];
			return new TextSpan(new Point(first.Column, first.Line), new Point(last.Column + last.Length, last.Line));
		}

		private enum TokenKind
		{
			Word,
			QuotedName,
			Symbol
		}

		private sealed class Token
		{
			public TokenKind Kind;
			public string Text;
			public int Line;
			public int Column;
			/// <summary>
			/// Length counts the source characters, delimiters included, so it can differ from the
			/// length of Text. For example, [a]]b] has Length 6 and Text a]b.
			/// </summary>
			public int Length;

			public bool IsWord(string word)
			{
				// Only a plain word matches, so a quoted [CREATE] is never taken as a keyword.
				return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Words, quoted names (unquoted in Text) and symbols with their line and column; comments,
		/// string literals and white space give no token.
		/// </summary>
		private static List<Token> Tokenize(string script)
		{
			var tokens = new List<Token>();
			// Line and column both count from zero. The advance helper is the only place that
			// moves i, so the two counters stay in step with it.
			int line = 0, column = 0, i = 0;
			Action<int> advance = count =>
			{
				// A newline starts a new line, and any other character, \r included, adds one
				// column. The bound on i means a count that runs past the end stops at the end.
				for (int n = 0; n < count && i < script.Length; n++, i++)
				{
					if (script[i] == '\n')
					{
						line++;
						column = 0;
					}
					else
					{
						column++;
					}
				}
			};
			while (i < script.Length)
			{
				char c = script[i];
				if (char.IsWhiteSpace(c))
				{
					advance(1);
				}
				else if (c == '-' && i + 1 < script.Length && script[i + 1] == '-')
				{
					int end = script.IndexOf('\n', i);
					// The newline itself is left for the white space branch, which is where the
					// line count goes up.
					advance((end < 0 ? script.Length : end) - i);
				}
				else if (c == '/' && i + 1 < script.Length && script[i + 1] == '*')
				{
					int end = script.IndexOf("*/", i + 2, StringComparison.Ordinal);
					advance((end < 0 ? script.Length : end + 2) - i);
				}
				else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < script.Length && script[i + 1] == '\''))
				{
					int j = c == '\'' ? i + 1 : i + 2;
					while (j < script.Length)
					{
						if (script[j] == '\'')
						{
							if (j + 1 < script.Length && script[j + 1] == '\'')
							{
								j += 2;
								continue;
							}
							break;
						}
						j++;
					}
					advance(Math.Min(j + 1, script.Length) - i);
				}
				else if (c == '[' || c == '"')
				{
					char closing = c == '[' ? ']' : '"';
					var text = new StringBuilder();
					int j = i + 1;
					while (j < script.Length)
					{
						if (script[j] == closing)
						{
							// A doubled closing character stands for one closing character in the
							// name. For example, "a""b" gives a"b.
							if (j + 1 < script.Length && script[j + 1] == closing)
							{
								text.Append(closing);
								j += 2;
								continue;
							}
							break;
						}
						text.Append(script[j]);
						j++;
					}
					// Math.Min covers a name with no closing delimiter, whose length then runs to
					// the end of the script.
					int length = Math.Min(j + 1, script.Length) - i;
					tokens.Add(new Token { Kind = TokenKind.QuotedName, Text = text.ToString(), Line = line, Column = column, Length = length });
					advance(length);
				}
				else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
				{
					int j = i + 1;
					while (j < script.Length && (char.IsLetterOrDigit(script[j]) || script[j] == '_' || script[j] == '@' || script[j] == '#' || script[j] == '$'))
					{
						j++;
					}
					tokens.Add(new Token { Kind = TokenKind.Word, Text = script.Substring(i, j - i), Line = line, Column = column, Length = j - i });
					advance(j - i);
				}
				else
				{
					// Dots, parentheses, commas and every other character become one-character
					// symbols. ReadName depends on "." arriving as its own symbol.
					tokens.Add(new Token { Kind = TokenKind.Symbol, Text = c.ToString(), Line = line, Column = column, Length = 1 });
					advance(1);
				}
			}
			return tokens;
		}
	}
}
