namespace Devart.SytaTor
{
	/// <summary>
	/// Writes object names of a provider's SQL (resolved from the provider's container).
	/// </summary>
	public interface ISchemaObjectNameConverter
	{
		/// <summary>
		/// The name as a script writes it, quoted as the options say; serverInformation may be
		/// null.
		/// </summary>
		string Validate(string name, ValidateOptions options, IServerInformation serverInformation = null);

		/// <summary>
		/// The qualified name of the parts (e.g. schema and object), each part quoted where it
		/// needs to be.
		/// </summary>
		string Build(params string[] parts);

		/// <summary>
		/// Joins the parts that the format takes, with dots.
		/// </summary>
		string Build(SchemaObjectNameFormat format, params string[] parts);

		/// <summary>
		/// The name of the parts in the given format, each part validated with the options and
		/// quoted with the given quotes.
		/// </summary>
		string Build(SchemaObjectNameFormat format, ValidateOptions options, QuoteKind quoteKind, params string[] parts);

		/// <summary>
		/// The name as a script writes it, quoted where it needs to be (a name that is no plain
		/// identifier or is a reserved word); serverInformation may be null.
		/// </summary>
		string Validate(string name, IServerInformation serverInformation);

		/// <summary>
		/// The name as a string literal of the provider's SQL.
		/// </summary>
		string ValidateString(string name);

		/// <summary>
		/// Compares two names as the server does; 0 when they name the same object.
		/// </summary>
		int Compare(string name1, string name2);

		/// <summary>
		/// Compares two names, without regard to case when ignoreCase is true; 0 when equal.
		/// </summary>
		int Compare(string name1, string name2, bool ignoreCase);

		/// <summary>
		/// Compares two names, without regard to case when the options have IgnoreCase; 0 when
		/// equal.
		/// </summary>
		int Compare(string name1, string name2, ValidateOptions options);

		/// <summary>
		/// The name as a script writes it: always quoted when quoted is true, else quoted where it
		/// needs to be; serverInformation may be null.
		/// </summary>
		string Validate(string name, bool quoted, IServerInformation serverInformation);

		/// <summary>
		/// The name without its enclosing quotes ([a]]b] gives a]b, "a""b" gives a"b); other text as it is.
		/// </summary>
		string ClearQuotes(string name);

		/// <summary>
		/// Splits a multi-part name at the dots outside quotes, e.g. "[Db].[dbo].[v.1]" gives Db,
		/// dbo, v.1.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="unquote">True removes the quotes of each part.</param>
		/// <param name="trim">True trims the white space around each part.</param>
		string[] Split(string name, bool unquote, bool trim);

		/// <summary>
		/// Doubles the single quotes, so the text can stand inside a string literal.
		/// </summary>
		string DoubleStringQuote(string text);

		/// <summary>
		/// The text of a string literal without its quotes (N'a''b' gives a'b); other text as it is.
		/// </summary>
		string ClearStringQuotes(string text);
	}
}
