using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Devart.Data.SqlServer;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor
{
	/// <summary>
	/// Base of the providers' SQL Search. Find sets up a run (the types, the databases, the
	/// pattern and options) and runs SearchOperation, which a provider overrides to read its
	/// catalog; the base gives the pattern matching (IsMatch, the LIKE pattern
	/// dataSearchPatternConverted), the results (AddResult), the search in definitions
	/// (FullTextSearch, on rows its DDL query already filtered) and the search in data
	/// (LookForData).
	/// </summary>
	public abstract class DbObjectFindProvider : IDbObjectFindProvider
	{
		private readonly IIocContainer container;
		private readonly object runSync = new object();

		/// <summary>
		/// The run in progress; null outside Find.
		/// </summary>
		protected DbObjectFindOperation operation;

		/// <summary>
		/// The object-name filter of the search by name (Metadata); null in the other modes.
		/// </summary>
		protected string objectSearchPattern;

		/// <summary>
		/// The text to find, as given.
		/// </summary>
		private string searchPattern;

		/// <summary>
		/// The text to find as a LIKE pattern: * and ? made % and _ (% and _ stay wildcards), the
		/// provider's special LIKE characters escaped, % around it unless the whole word must match.
		/// </summary>
		protected string dataSearchPatternConverted;

		protected DbObjectFindProvider(IIocContainer container)
		{
			this.container = container;
			FindOptions = new DbObjectFindOptions();
			FindTypes = new List<string>();
			OwnerObjects = new List<string>();
		}

		public IDataConnectionSupport ConnectionSupport { get; set; }

		protected IIocContainer Container
		{
			get { return container; }
		}

		protected DbObjectFindOptions FindOptions { get; private set; }

		/// <summary>
		/// The full type names the run searches.
		/// </summary>
		protected List<string> FindTypes { get; private set; }

		/// <summary>
		/// The databases the run searches.
		/// </summary>
		protected List<string> OwnerObjects { get; private set; }

		/// <summary>
		/// When set, the only objects the run may find: per full type name, "database.schema.name"
		/// (or "database.name" for objects outside schemas).
		/// </summary>
		protected IDictionary<string, ICollection<string>> FindObjects { get; set; }

		/// <summary>
		/// The characters of the server's LIKE that the text to find must escape besides % and _.
		/// </summary>
		protected abstract char[] ProviderSpecificEscapedSqlChars { get; }

		/// <summary>
		/// True: LIKE wildcards of the text are escaped with a backslash (ESCAPE '\'); false: they
		/// are put in brackets.
		/// </summary>
		protected virtual bool UseEscapeInLike
		{
			get { return true; }
		}

		public abstract bool IsSystemDatabase(string name);

		public abstract bool GetObjectsForDataSearch(string database, IAsyncOperation asyncOperation, out IEnumerable<string> tables, out IEnumerable<string> views);

		public abstract List<string> GetSearchObjectTypes(ObjectSearchMode searchMode);

		public abstract IEnumerable<string> GetAvailableDatabases();

		public abstract string GetDisplayGroupNameByType(string groupName);

		public abstract string GetTypeGroupName(string name);

		/// <summary>
		/// A query that gives the columns of the table without its rows.
		/// </summary>
		protected abstract string GetSchemaTableQuery(string tableName);

		/// <summary>
		/// The criteria to read the named objects (schema to name pairs) with.
		/// </summary>
		protected abstract object[] GetCriteria(IEnumerable<KeyValuePair<string, string>> objectSchemaPairs);

		public void Find(DbObjectFindParameters parameters, Action<IFindObjectResult> found, CancellationToken cancellationToken)
		{
			if (ConnectionSupport == null)
			{
				throw new InvalidOperationException("The find provider has no connection.");
			}
			lock (runSync)
			{
				if (!ConnectionSupport.IsOpen)
				{
					ConnectionSupport.Open();
				}
				FindOptions = new DbObjectFindOptions { MatchCase = parameters.MatchCase, MatchWholeWord = parameters.MatchWholeWord };
				FindTypes = new List<string>(parameters.ObjectTypes);
				OwnerObjects = new List<string>(parameters.Databases);
				ObjectSearchMode searchMode = ObjectSearchModes.GetProviderMode(parameters.SearchMode);
				searchPattern = parameters.Pattern;
				objectSearchPattern = searchMode == ObjectSearchMode.Metadata ? parameters.Pattern : null;
				operation = new DbObjectFindOperation(ConnectionSupport, searchMode, SearchOperation, found);
				try
				{
					using (cancellationToken.Register(operation.Cancel))
					{
						operation.Start(true);
					}
				}
				finally
				{
					operation = null;
				}
			}
		}

		/// <summary>
		/// Prepares the run's LIKE pattern; a provider then reads its catalog.
		/// </summary>
		protected virtual void SearchOperation()
		{
			dataSearchPatternConverted = ConvertToLikePattern(searchPattern ?? string.Empty);
		}

		/// <summary>
		/// The condition that tests a column (placeholder {0}) of the raw provider type against the
		/// LIKE pattern (placeholder {1}); without match case both sides are compared upper-cased.
		/// </summary>
		protected virtual string GetSubCondition(int rawDataType)
		{
			return FindOptions.MatchCase ? "{0} LIKE '{1}'" : "UPPER({0}) LIKE '{1}'";
		}

		/// <summary>
		/// The full type name of an object.
		/// </summary>
		protected virtual string GetObjectType(IDbObject dbObject)
		{
			return dbObject.ObjectType;
		}

		/// <summary>
		/// How a value read by a data search is matched with the pattern.
		/// </summary>
		protected virtual RegexOptions CreateLookForDataOptions(int rawDataType)
		{
			return FindOptions.MatchCase ? RegexOptions.CultureInvariant : RegexOptions.CultureInvariant | RegexOptions.IgnoreCase;
		}

		/// <summary>
		/// True when the text matches the pattern (* any text, ? one character; % and _ the
		/// same), anywhere in it or, with MatchWholeWord, as a whole.
		/// </summary>
		protected bool IsMatch(string text, string pattern, bool ignoreCase)
		{
			if (string.IsNullOrEmpty(pattern))
			{
				return true;
			}
			if (text == null)
			{
				return false;
			}
			RegexOptions options = RegexOptions.CultureInvariant | (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
			return Regex.IsMatch(text, ToRegex(pattern), options);
		}

		/// <summary>
		/// Hands an object found (with the text that matched) to the run's receiver.
		/// </summary>
		protected void AddResult(DbObjectInfo dbObjectInfo, string foundText)
		{
			dbObjectInfo.FoundText = foundText ?? string.Empty;
			dbObjectInfo.ConnectionSupport = ConnectionSupport;
			operation.AddResult(dbObjectInfo);
		}

		/// <summary>
		/// The search in definitions: the provider's DDL query gave only objects whose definition
		/// matches, so each is a result.
		/// </summary>
		protected void FullTextSearch(List<DbObjectInfo> list)
		{
			foreach (DbObjectInfo item in list)
			{
				if (operation.CancelRequested)
				{
					return;
				}
				AddResult(item, string.Empty);
			}
		}

		/// <summary>
		/// The search in data: each text column of the table or view is tested with the provider's
		/// condition (GetSubCondition); a column with a matching value makes a result whose found
		/// text is the column's name.
		/// </summary>
		protected void LookForData(DbObjectInfo item, string owner)
		{
			if (item.ObjectType != "Table" && item.ObjectType != "View")
			{
				return;
			}
			ISchemaObjectNameConverter nameConverter = ServiceManager.GetContainer(ConnectionSupport.Provider).Resolve<ISchemaObjectNameConverter>();
			string table = nameConverter.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, item.Schema, item.Name);
			var columns = new List<KeyValuePair<string, int>>();
			using (IDataReader reader = QueryHelper.ExecuteReader(operation.GetCommand(owner), GetSchemaTableQuery(table)))
			{
				DataTable schema = reader.GetSchemaTable();
				if (schema != null)
				{
					foreach (DataRow row in schema.Rows)
					{
						int rawType = GetRawDataType(row["DataType"] as Type);
						if (rawType >= 0)
						{
							columns.Add(new KeyValuePair<string, int>(Convert.ToString(row["ColumnName"]), rawType));
						}
					}
				}
			}
			string pattern = FindOptions.MatchCase ? dataSearchPatternConverted : dataSearchPatternConverted.ToUpperInvariant();
			string regex = ToRegex(searchPattern ?? string.Empty);
			foreach (KeyValuePair<string, int> column in columns)
			{
				if (operation.CancelRequested)
				{
					return;
				}
				string condition = string.Format(GetSubCondition(column.Value), nameConverter.Build(SchemaObjectNameFormat.Name, ValidateOptions.None, QuoteKind.Brackets, column.Key), pattern);
				string query = "SELECT TOP 1 " + nameConverter.Build(SchemaObjectNameFormat.Name, ValidateOptions.None, QuoteKind.Brackets, column.Key) + " FROM " + table + " WHERE " + condition;
				bool found = false;
				using (IDataReader reader = QueryHelper.ExecuteReader(operation.GetCommand(owner), query))
				{
					while (reader.Read() && !found)
					{
						string value = reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0), System.Globalization.CultureInfo.InvariantCulture);
						found = value != null && Regex.IsMatch(value, regex, CreateLookForDataOptions(column.Value));
					}
				}
				if (found)
				{
					AddResult(new DbObjectInfo(item.Owner, item.Schema, item.Name, item.ObjectType, item.ParentName, item.ParentType, nameConverter), column.Key);
				}
			}
		}

		/// <summary>
		/// The provider type searched for a column's .NET type: text columns only; -1 for others.
		/// </summary>
		private static int GetRawDataType(Type type)
		{
			if (type == typeof(string))
			{
				return (int)SqlType.NVarChar;
			}
			if (type == typeof(Guid))
			{
				return (int)SqlType.UniqueIdentifier;
			}
			if (type == typeof(object))
			{
				return (int)SqlType.Variant;
			}
			return -1;
		}

		private string ConvertToLikePattern(string pattern)
		{
			var like = new StringBuilder();
			char[] providerChars = ProviderSpecificEscapedSqlChars ?? new char[0];
			foreach (char c in pattern)
			{
				if (c == '*')
				{
					like.Append('%');
				}
				else if (c == '?')
				{
					like.Append('_');
				}
				else if (Array.IndexOf(providerChars, c) >= 0)
				{
					if (UseEscapeInLike)
					{
						like.Append('\\').Append(c);
					}
					else
					{
						like.Append('[').Append(c).Append(']');
					}
				}
				else
				{
					like.Append(c);
				}
			}
			return FindOptions.MatchWholeWord ? like.ToString() : "%" + like + "%";
		}

		private string ToRegex(string pattern)
		{
			var regex = new StringBuilder();
			foreach (char c in pattern)
			{
				if (c == '*' || c == '%')
				{
					regex.Append(".*");
				}
				else if (c == '?' || c == '_')
				{
					regex.Append('.');
				}
				else
				{
					regex.Append(Regex.Escape(c.ToString()));
				}
			}
			return FindOptions.MatchWholeWord ? "^" + regex + "$" : regex.ToString();
		}
	}
}
