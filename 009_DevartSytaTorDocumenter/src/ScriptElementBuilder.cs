/*
 * Renders SQL script Text as font-colored HTML runs and wraps lines at 115 columns.
 * ScriptTokenProvider tokenizes the text through the doc model's token source and flags each token
 * as a line start, indentation, a string (possibly an XML schema) or other text. Build walks these
 * tokens and tracks the output column in _count. It writes indentation as non-breaking spaces,
 * sends strings to HtmlTextFormatter and writes all other tokens through WriteUncoloredText.
 */
using System.IO;
using System.Web.UI;

using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Html;
using Devart.SytaTor.Documenter.Integration;
using Devart.SytaTor.LanguageService;
using Devart.Shell;
using Devart.Shell.Common;
using static Devart.SytaTor.LanguageService.TokenInfo;
using mK;

namespace Devart.SytaTor.Documenter {
  internal class ScriptElementBuilder : IScriptElementBuilder {
    private readonly IDocModel _docModel;

    private readonly DocElementSqlColorer _colorer;
    /// <summary>
    /// Column limit used both for indentation and for wrapping.
    /// </summary>
    private const int cMaxLen = 115;

    private IIocContainer _container;

    /// <summary>
    /// Current output column, reset at each line break; it is not reset when Build starts, so it
    /// carries over between calls on the same instance.
    /// </summary>
    private int _count;

    private string _text;

    public ScriptElementBuilder(IIocContainer container, IDocModel docModel, bool replaceTabs)
    {
      _container = container;
      _docModel = docModel;
      var colorer = container.Resolve<ISqlLexerStyleColorer>();
      var syntaxSchema = container.Resolve<ISyntaxSchema>();
      // Colors come from the editor's "Text" option group.
      var styles = (IEditorStylesOptionGroup)Options.GetOptionGroup("Text");
      _colorer = new DocElementSqlColorer(styles, colorer, syntaxSchema, replaceTabs);
    }

    public string Text {
      get => _text;
      set => _text = value;
    }

    public void Build(TextWriter writer) {
      // The writer must be an HtmlTextWriter, or the cast throws.
      var htmlWriter = (HtmlTextWriter)writer;
      var provider = new ScriptTokenProvider(_container, _docModel, Text);
      while (provider.NextToken()) {
        // The break flag rides on the first token of a new line, so the break is written before
        // that token's content.
        if (provider.IsBreakLine) {
          htmlWriter.WriteBreak();
          _count = 0;
        }
        if (provider.IsTab) {
          // One space is written per character until the column reaches the limit. Example: with
          // _count at 113 and a 4-character token, only 2 spaces are written.
          for (var i = 0; i < provider.Value.Length; i++) {
            htmlWriter.Write("&nbsp;");
            _count++;
            if (_count >= cMaxLen) break;
          }
        }
        else if (provider.IsColoredToken) {
          htmlWriter.AddAttribute("color", _colorer.GetColor(provider.TokenType));
          htmlWriter.RenderBeginTag("font");
          // Schema strings are written preformatted to keep their layout; other strings are
          // encoded and wrapped starting from the current column.
          if (provider.IsSchema) {
            HtmlTextFormatter.WritePreformatted(provider.Value, htmlWriter, provider.Spaces, cMaxLen);
          }
          else {
            HtmlTextFormatter.WriteWrapped(HtmlUtility.EncodeString(provider.Value), htmlWriter, provider.Spaces, _count, cMaxLen);
          }
          htmlWriter.RenderEndTag();
        }
        else {
          WriteUncoloredText(provider, htmlWriter);
        }
      }
    }

    private void WriteUncoloredText(ScriptTokenProvider provider, HtmlTextWriter writer) {
      var text = provider.Value;
      // A token that would pass the limit and is not the first on its line starts a new line,
      // indented by the current line's leading Spaces. Example: _count 110 plus a 10-character
      // token makes 120 > 115, so the line breaks.
      if (!provider.IsBreakLine && _count + text.Length > cMaxLen) {
        _count = 0;
        writer.WriteBreak();
        // write spaces to new start position
        var spaces = provider.Spaces;
        for (var i=0; i<spaces; i++) {
          writer.Write("&nbsp;");
          _count++;
        }
      }
      writer.AddAttribute("color", _colorer.GetColor(provider.TokenType));
      writer.RenderBeginTag("font");
      writer.Write(HtmlUtility.EncodeString(text));
      writer.RenderEndTag();
      // The column advances by the raw text length, not the encoded length.
      _count += text.Length;
    }
  }

  internal sealed class ScriptTokenProvider {
    private const int cEndTokenType = -1;

    private const int cNewLineTokenType = 13;

    private readonly ISqlTokenSource _source;

    private readonly ISchemaObjectNameConverter _converter;

    /// <summary>
    /// Line (Y) of the last token seen; it starts at 0.
    /// </summary>
    private int _lineNum;

    public ScriptTokenProvider(IIocContainer container, IDocModel docModel, string text) {
      _source = container.Resolve<DocModelUtils>().GetTokenSourceProvider(docModel).ParseTokens(text, false);
      _converter = container.Resolve<ISchemaObjectNameConverter>();
    }

    public bool IsColoredToken { get; private set; }

    public bool IsSchema { get; private set; }

    public bool IsTab { get; private set; }

    public bool IsBreakLine { get; private set; }

    public int Spaces { get; private set; }

    public string Value => _source.CurrentToken.Text;

    public int TokenType => _source.CurrentToken.Type;

    /// <summary>
    /// Skips nothing but stops, returning false, on an end token or when the source runs out. All
    /// flags are cleared for each token. A line start is reported only when the token both starts
    /// and ends off the tracked line, so a token that runs from the current line onto the next only
    /// moves _lineNum. Spaces is reset at each line start and set to the token's length when that
    /// token is of cNewLineTokenType.
    /// </summary>
    public bool NextToken() {
      while (_source.NextToken()) {
        var type = _source.CurrentToken.Type;
        if (type == cEndTokenType) return false;
        IsBreakLine = false;
        IsTab = IsSchema = IsColoredToken = false;
        if (_lineNum != _source.CurrentToken.End.Y) {
          if (_source.CurrentToken.Start.Y != _lineNum) {
            Spaces = 0;
            if (type == cNewLineTokenType)
              Spaces = _source.CurrentToken.Text.Length;
            IsBreakLine = true;
          }
          _lineNum = _source.CurrentToken.End.Y;
        }

        // Tokens of cNewLineTokenType are reported as IsTab; string tokens are colored and checked
        // for schema markup.
        if (type == cNewLineTokenType) {
          IsTab = true;
        }
        else
        if (IsString(type)) {
          IsColoredToken = true;
          IsSchema = IsSchemaToken(_source.CurrentToken.Text);
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Removes quotes and trims, then tests whether the text is wrapped in a schema or xsd:schema
    /// element.
    /// </summary>
    private bool IsSchemaToken(string tokenText) {
      var text = _converter.ClearStringQuotes(tokenText).Trim();
      // workaround for the <xsd:schema> and <schema> elements
      return (text.StartsWith("<schema") && text.EndsWith("/schema>"))
          || (text.StartsWith("<xsd:schema") && text.EndsWith("/xsd:schema>"));
    }
  }
}
