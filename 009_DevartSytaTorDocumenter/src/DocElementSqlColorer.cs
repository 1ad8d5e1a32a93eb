/*
 * Maps lexer token types to hex HTML colors for documented SQL. The constructor copies the
 * editor's style settings onto the colorer's lex styles by name, changing those style objects in
 * place. GetColor then maps a token type to a style index through the syntax schema and formats
 * that style's color. The colorer passed in must also be an IList<ILexStyle>.
 */
using System.Collections.Generic;
using System.Drawing;
using Devart.SytaTor;
using Devart.SytaTor.LanguageService;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.LanguageService;
using QWhale.Syntax.Lexer;

namespace Devart.SytaTor.Documenter {
  internal sealed class DocElementSqlColorer {
    private readonly int _lexStyleCount;

    private readonly ISqlLexerStyleColorer _colorer;

    private readonly ISyntaxSchema _syntaxSchema;

    public DocElementSqlColorer(IEditorStylesOptionGroup styles, ISqlLexerStyleColorer colorer, ISyntaxSchema syntaxSchema, bool replaceTabs = false) {
      _colorer = colorer;
      _syntaxSchema = syntaxSchema;
      var list = colorer as IList<ILexStyle>;
      _lexStyleCount = list.Count;
      var dictionary = styles.GetStyles(replaceTabs);
      for (var i = 0; i < _lexStyleCount; i++) {
        // Styles that are missing from the dictionary keep their colors. Each setting is applied
        // only when its control flag is enabled, and Transparent is stored as Color.Empty.
        if (((IDictionary<string, ColoredElement>)dictionary).ContainsKey(list[i].Name)) {
          var textElement = (TextElement)dictionary[list[i].Name];
          if ((textElement.EnabledControls & ControlType.ForeColor) != ControlType.None) {
            list[i].ForeColor = textElement.ForeColor != Color.Transparent ? textElement.ForeColor : Color.Empty;
          }
          if ((textElement.EnabledControls & ControlType.FontStyle) != ControlType.None) {
            list[i].FontStyle = textElement.FontStyle;
          }
          if ((textElement.EnabledControls & ControlType.BackgroundColor) != ControlType.None) {
            list[i].BackColor = textElement.BackColor != Color.Transparent ? textElement.BackColor : Color.Empty;
          }
        }
      }
    }

    public string GetColor(int tokenType) {
      var color = _colorer.GetColorByToken(normalize(tokenType));
      // Alpha is dropped and each channel becomes two lowercase hex digits; R=255, G=0, B=128
      // gives "#ff0080".
      return $"#{color.R:x2}{color.G:x2}{color.B:x2}";
    }

    /// <summary>
    /// The first matching branch wins. Tokens whose only category is AddSubMulDiv map to 16, and
    /// any string, prefix or postfix flag maps to 53. Keywords are resolved by normalizeKeyWord.
    /// Other types at or beyond the style count fall back to 0 so the index stays in range; the
    /// rest are returned unchanged.
    /// </summary>
    private int normalize(int tokenType) {
      var tokenCategories = _syntaxSchema.GetTokenCategories(tokenType);
      if ((tokenCategories.HasFlag(TokenCategory.AddSubMulDiv))
          && ((tokenCategories & ~TokenCategory.AddSubMulDiv) == 0)) {
        tokenType = 16;
      } else if (tokenCategories.HasFlag(TokenCategory.KindOfString) || tokenCategories.HasFlag(TokenCategory.KindOfStringPrefix)
          || tokenCategories.HasFlag(TokenCategory.KindOfStringPostfix)) {
        tokenType = 53;
      } else if (_syntaxSchema.IsKeyword(tokenType)) {
        tokenType = normalizeKeyWord(tokenType, tokenCategories);
      } else if (tokenType >= _lexStyleCount) {
        tokenType = 0;
      }
      return tokenType;
    }

    /// <summary>
    /// Checks run in order. An Unknown category keeps 15 only for type 15 and otherwise gives 0.
    /// Aggregate functions give 54, ranking functions 51, schema functions 50, XML functions or
    /// parameters 52, and XML axis, method, keyword or implied categories 49; anything else gives
    /// 0.
    /// </summary>
    private int normalizeKeyWord(int tokenType, TokenCategory category) {
      if (category == TokenCategory.Unknown) {
        return tokenType == 15 ? 15 : 0;
      }
      if (category.HasFlag(TokenCategory.AggregateFunction)) {
        return 54;
      }
      if (category.HasFlag(TokenCategory.RankingFunction)) {
        return 51;
      }
      if (_syntaxSchema.IsFunction(tokenType, true)) {
        return 50;
      } else if (category.HasFlag(TokenCategory.XmlFunction) || category.HasFlag(TokenCategory.ParameterByFunction)) {
        return 52;
      }
      if ((category & (TokenCategory.XmlAxisMethod | TokenCategory.XmlMethod |
          TokenCategory.XmlKeyword)) != 0) {
        return 49;
      }
      if (category.HasFlag(TokenCategory.XmlQueryImplied)) {
        return 49;
      }
      return 0;
    }
  }
}
