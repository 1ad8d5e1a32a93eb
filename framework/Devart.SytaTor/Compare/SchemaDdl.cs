using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Text rules over object DDL: how two definitions are compared under the Ignore* options and
	/// how a CREATE becomes an ALTER or a table is altered in place.
	/// </summary>
	public static class SchemaDdl
	{
		private static readonly Regex CreateKeyword = new Regex(@"^(\s*(?:--[^\n]*\n\s*|/\*.*?\*/\s*)*)CREATE(\s+OR\s+ALTER)?\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex CommentOrLiteral = new Regex(@"'(?:[^']|'')*'|--[^\r\n]*|/\*.*?\*/", RegexOptions.Singleline | RegexOptions.Compiled);
		private static readonly Regex Spaces = new Regex(@"\s+", RegexOptions.Compiled);
		private static readonly Regex TableItem = new Regex(@"^(CONSTRAINT\s+)?(\[(?:[^\]]|\]\])*\]|\S+)", RegexOptions.IgnoreCase);
		private static readonly Regex Reference = new Regex(@"\bREFERENCES\s+\[((?:[^\]]|\]\])*)\]\.\[((?:[^\]]|\]\])*)\](?:\s*\(([^)]*)\))?", RegexOptions.IgnoreCase);

		/// <summary>
		/// The definition turned into ALTER, or into the keyword given (e.g. CREATE OR ALTER)
		/// (CREATE and CREATE OR ALTER at its start).
		/// </summary>
		public static string CreateToAlter(string ddl, string keyword = "ALTER")
		{
			return CreateKeyword.Replace(ddl ?? string.Empty, "$1" + keyword, 1);
		}

		/// <summary>
		/// The statements that make the table of the existing CREATE TABLE (one column or CONSTRAINT
		/// a line) into the wanted one in place: the constraints that differ or are gone dropped, then
		/// the columns that are gone; the new columns added and the changed ones altered, then the new
		/// and changed constraints added. A constraint whose line names an altered column counts as
		/// changed.
		/// </summary>
		public static IList<string> AlterTable(string table, string existingDdl, string wantedDdl)
		{
			Dictionary<string, string> existing = TableItems(existingDdl);
			Dictionary<string, string> wanted = TableItems(wantedDdl);
			List<string> statements = new List<string>();
			string other;
			List<string> altered = new List<string>();
			foreach (KeyValuePair<string, string> item in wanted)
			{
				if (!item.Key.StartsWith("CONSTRAINT ", StringComparison.Ordinal) && existing.TryGetValue(item.Key, out other) && other != item.Value)
				{
					altered.Add(item.Key);
				}
			}
			Predicate<string> namesAltered = line => altered.Exists(column => line.IndexOf(column, StringComparison.OrdinalIgnoreCase) >= 0);
			foreach (bool constraints in new[] { true, false })
			{
				foreach (KeyValuePair<string, string> item in existing)
				{
					if (item.Key.StartsWith("CONSTRAINT ", StringComparison.Ordinal) == constraints && (!wanted.TryGetValue(item.Key, out other) || constraints && (other != item.Value || namesAltered(item.Value))))
					{
						statements.Add("ALTER TABLE " + table + " DROP " + (constraints ? item.Key : "COLUMN " + item.Key));
					}
				}
			}
			foreach (bool constraints in new[] { false, true })
			{
				foreach (KeyValuePair<string, string> item in wanted)
				{
					if (item.Key.StartsWith("CONSTRAINT ", StringComparison.Ordinal) == constraints && (!existing.TryGetValue(item.Key, out other) || other != item.Value || constraints && namesAltered(item.Value)))
					{
						statements.Add("ALTER TABLE " + table + (other != null && !constraints ? " ALTER COLUMN " : " ADD ") + item.Value);
					}
				}
			}
			return statements;
		}

		/// <summary>
		/// The table with the full names of the tables its foreign keys reference (REFERENCES
		/// [schema].[table] in its DDL), other than its own, as its dependencies, as a database
		/// gives a table read from it.
		/// </summary>
		public static T WithReferences<T>(T table) where T : SchemaObject
		{
			foreach (Match reference in Reference.Matches(table.Ddl))
			{
				string name = reference.Groups[1].Value.Replace("]]", "]") + "." + reference.Groups[2].Value.Replace("]]", "]");
				if (name != table.FullName && !table.Dependencies.Contains(name))
				{
					table.Dependencies.Add(name);
				}
			}
			return table;
		}

		/// <summary>
		/// The objects, each one other than a table with the full names of the other objects of the
		/// list that its DDL names outside its comments ([schema].[name], schema.name or the name
		/// alone, in brackets or not) as its dependencies, as a database gives a module read from it.
		/// </summary>
		public static IList<SchemaObject> WithNamedObjects(IList<SchemaObject> objects)
		{
			// The texts without their comments, in lower case, read once: a text names an object only
			// where it holds the object's name up to a ']' (which the bracketed form doubles), so the
			// pattern runs there alone.
			List<string> texts = new List<string>();
			foreach (SchemaObject module in objects)
			{
				texts.Add(Normalize(module.Ddl, true, false).ToLower());
			}
			foreach (SchemaObject named in objects)
			{
				string schema = named.SchemaName ?? string.Empty;
				Regex name = new Regex(@"(?<![\w.@#])(?:(?:" + Regex.Escape(SchemaObject.Quote(schema)) + "|" + Regex.Escape(schema) + @")\.)?(?:" + Regex.Escape(SchemaObject.Quote(named.Name)) + "|" + Regex.Escape(named.Name) + @"\b)", RegexOptions.IgnoreCase);
				string key = named.Name.Split(']')[0].ToLower();
				for (int i = 0; i < objects.Count; i++)
				{
					SchemaObject module = objects[i];
					if (module.ObjectType != SchemaObjectTypes.Table && module != named && texts[i].Contains(key) && !module.Dependencies.Contains(named.FullName) && name.IsMatch(texts[i]))
					{
						module.Dependencies.Add(named.FullName);
					}
				}
			}
			return objects;
		}

		/// <summary>
		/// The constraints (CONSTRAINT [name] and line) of the table's DDL whose REFERENCES name a
		/// column that one of the statements alters (ALTER TABLE [schema].[table] ALTER COLUMN [column]).
		/// </summary>
		internal static IEnumerable<KeyValuePair<string, string>> ReferencesToAltered(string ddl, List<string> statements)
		{
			foreach (KeyValuePair<string, string> item in TableItems(ddl))
			{
				Match reference = Reference.Match(item.Value);
				if (item.Key.StartsWith("CONSTRAINT ", StringComparison.Ordinal) && reference.Groups[3].Success && Array.Exists(reference.Groups[3].Value.Split(','), column => statements.Exists(statement => statement.StartsWith("ALTER TABLE [" + reference.Groups[1].Value + "].[" + reference.Groups[2].Value + "] ALTER COLUMN " + column.Trim() + " ", StringComparison.Ordinal))))
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// The columns and constraints of a CREATE TABLE (the lines between its parentheses) by name
		/// ([column] or CONSTRAINT [name]).
		/// </summary>
		private static Dictionary<string, string> TableItems(string ddl)
		{
			Dictionary<string, string> items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			string text = ddl ?? string.Empty;
			int start = text.IndexOf('(') + 1;
			foreach (string line in text.Substring(start, Math.Max(text.LastIndexOf(')') - start, 0)).Split('\n'))
			{
				string item = line.Trim().TrimEnd(',');
				Match name = TableItem.Match(item);
				if (item.Length > 0)
				{
					items[(name.Groups[1].Success ? "CONSTRAINT " : string.Empty) + name.Groups[2].Value] = item;
				}
			}
			return items;
		}

		/// <summary>
		/// True when the two definitions are the same under the options: comments (outside string
		/// literals) are dropped when ignoreComments, runs of white space count as one blank (and
		/// ends are trimmed) when ignoreWhiteSpace, letters are compared without case when ignoreCase.
		/// </summary>
		public static bool AreEqual(string source, string target, bool ignoreComments, bool ignoreWhiteSpace, bool ignoreCase)
		{
			return string.Equals(Normalize(source, ignoreComments, ignoreWhiteSpace), Normalize(target, ignoreComments, ignoreWhiteSpace), ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
		}

		public static string Normalize(string ddl, bool ignoreComments, bool ignoreWhiteSpace)
		{
			string text = (ddl ?? string.Empty).Replace("\r\n", "\n");
			if (ignoreComments)
			{
				text = CommentOrLiteral.Replace(text, m => m.Value[0] == '\'' ? m.Value : m.Value[0] == '-' ? string.Empty : " ");
			}
			if (ignoreWhiteSpace)
			{
				text = Spaces.Replace(text, " ").Trim();
			}
			return text;
		}

		/// <summary>
		/// The text as batches separated by GO lines.
		/// </summary>
		public static void AppendBatch(StringBuilder script, string text)
		{
			script.Append(text.TrimEnd()).Append("\r\nGO\r\n");
		}
	}
}
