/*
 * T-SQL lexer of the code analysis parser.
 * Keywords are not lexer rules: every word is read as an Identifier and then looked up in the keyword
 * table built from the vocabulary (SqlServerTokens.tokens pins the token numbers that the analyzers
 * compare with; keywords are numbered alphabetically).
 */
lexer grammar SqlServerLexer;

options { tokenVocab = SqlServerTokens; }

@lexer::header {
using System.Collections.Generic;
}

@lexer::members {
	/// <summary>
	/// Keyword token types by keyword text (case-insensitive).
	/// </summary>
	private static Dictionary<string, int> keywords;

	private static Dictionary<string, int> CreateKeywords() {
		Dictionary<string, int> result = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		for (int type = 1; type < _SymbolicNames.Length; type++) {
			string name = _SymbolicNames[type];
			// Keywords are the symbolic names written in capitals; every other token (comments and
			// white space included) is named in mixed case.
			if (name != null && name.Length > 0 && char.IsLetter(name[0]) && name.ToUpperInvariant() == name) {
				result[name] = type;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the keyword token type of a word, or <see cref="Identifier"/> when it is no keyword.
	/// </summary>
	private static int KeywordType(string text) {
		int type;
		// Built on first use: the vocabulary tables are static fields of the generated class.
		if (keywords == null) {
			keywords = CreateKeywords();
		}
		return keywords.TryGetValue(text, out type) ? type : Identifier;
	}

	/// <inheritdoc />
	public override IToken NextToken() {
		// Every token of this lexer carries its text position (ITextToken).
		if (!(this.TokenFactory is SqlServerTokenFactory)) {
			this.TokenFactory = SqlServerTokenFactory.Default;
		}
		return base.NextToken();
	}
}

Whitespace:       [ \t\r\n\u000B\u000C\u00A0\uFEFF]+ -> channel(HIDDEN);
BlockComment:     '/*' (BlockComment | .)*? '*/' -> channel(HIDDEN);
LineComment:      '--' ~[\r\n]* -> channel(HIDDEN);

ServerVariable:   '@@' [a-zA-Z_0-9#$@]+;
UserVariable:     '@' [a-zA-Z_0-9#$\u0080-\uFFFE] [a-zA-Z_0-9#$@\u0080-\uFFFE]*;
Parameter:        '?';

DollarPartition:  '$' [pP][aA][rR][tT][iI][tT][iI][oO][nN];
DollarAction:     '$' [aA][cC][tT][iI][oO][nN];

Identifier:       [a-zA-Z_#\u0080-\uFFFE] [a-zA-Z_0-9#$@\u0080-\uFFFE]* { Type = KeywordType(Text); };
QuotedIdentifier: '[' (~']' | ']]')* ']'
                | '"' (~'"' | '""')* '"'
                ;

StringLiteral:    [nN]? '\'' (~'\'' | '\'\'')* '\'';
BinaryLiteral:    '0' [xX] [0-9a-fA-F]*;
RealNumber:       ([0-9]+ ('.' [0-9]*)? | '.' [0-9]+) [eE] [+-]? [0-9]+;
IntegerDecimalNumber: [0-9]+ '.' [0-9]* | '.' [0-9]+;
DecimalNumber:    [0-9]+;
MoneyLiteral:     '$' [+-]? ([0-9]+ ('.' [0-9]*)? | '.' [0-9]+);

Equal:            '=';
GreaterEqual:     '>=';
LessEqual:        '<=';
NotEqual:         '!=';
LessGreater:      '<>';
NotLess:          '!<';
NotGreater:       '!>';
Greater:          '>';
Less:             '<';
Plus:             '+';
Minus:            '-';
Star:             '*';
Divide:           '/';
Module:           '%';
BitAnd:           '&';
BitOr:            '|';
BitXor:           '^';
BitNot:           '~';
LeftParen:        '(';
RightParen:       ')';
LeftCurly:        '{';
RightCurly:       '}';
Comma:            ',';
DoubleColon:      '::';
Colon:            ':';
Dot:              '.';
Delimiter:        ';';

ErrorCharacter:   .;
