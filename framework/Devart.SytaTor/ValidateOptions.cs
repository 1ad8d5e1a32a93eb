using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// How ISchemaObjectNameConverter.Validate makes a name safe for a script.
	/// </summary>
	[Flags]
	public enum ValidateOptions
	{
		None = 0,
		/// <summary>
		/// The name is always quoted.
		/// </summary>
		Quoted = 1,
		/// <summary>
		/// The name is quoted unless it consists of letters, digits and underscores only and
		/// does not begin with a digit.
		/// </summary>
		ValidateOnlyAlphabetAndNumeric = 2,
		/// <summary>
		/// A reserved word is quoted.
		/// </summary>
		ValidateReservedDbObjects = 4,
		/// <summary>
		/// Quotes are written as brackets, which need no QUOTED_IDENTIFIER setting.
		/// </summary>
		IsQuotedIdentifiersNotSupported = 8,
		/// <summary>
		/// A reserved word is quoted (as ValidateReservedDbObjects).
		/// </summary>
		CheckForReserved = 16,
		/// <summary>
		/// A name holding square brackets is quoted, its "]" doubled.
		/// </summary>
		CheckSquareBraces = 32,
		/// <summary>
		/// White space at the start and end of the name is dropped.
		/// </summary>
		TrimEdge = 64,
		/// <summary>
		/// A run of white space inside the name becomes one space.
		/// </summary>
		TrimRepeatingCharacters = 128,
		/// <summary>
		/// The name is put in brackets whatever it holds.
		/// </summary>
		WithBrackets = 256,
		/// <summary>
		/// Names compare without regard to case (ISchemaObjectNameConverter.Compare).
		/// </summary>
		IgnoreCase = 512,
		/// <summary>
		/// The name is put in brackets when it is not a plain identifier or is a reserved word.
		/// </summary>
		ValidateQuotations = 1024,
		/// <summary>
		/// A name holding a qualifier separator (a dot) is put in brackets.
		/// </summary>
		ValidateQualifiers = 2048,
		/// <summary>
		/// The name is cut to the 128 characters an identifier may have.
		/// </summary>
		ValidateNameLength = 4096,
		/// <summary>
		/// The options names are compared with when objects are bound or dropped by name
		/// (square braces checked, quoted identifiers not taken as such).
		/// </summary>
		BindDropNames = CheckSquareBraces | IsQuotedIdentifiersNotSupported
	}
}
