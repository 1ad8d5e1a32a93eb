/*
 * Produces SQL Server smart-tag text. GenerateSourceText takes an object's stored SourceText
 * statements and rewrites each one through GenerateAlterText. That rewrite changes the CREATE
 * prefix to ALTER, or to CREATE OR ALTER when the context's CreateOrAlter flag is set, and
 * replaces the old object name with a freshly generated, schema-qualified one. The rewritten
 * statements are joined with GO separators, and the caret is taken from the first statement.
 * Column qualification and date/time parameter defaults are also adjusted for SQL Server.
 */
using System;
using Devart.Shell.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.DeclarationRepository;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features
{
    internal class SqlServerSmartTagTextGenerator : SmartTagTextGenerator
    {
        private readonly SyntaxSchemaWrapper syntaxSchema;

        public SqlServerSmartTagTextGenerator(
            IIocContainer container,
            IStringListEx transactionLog,
            ISqlCompleteEnvironmentDescriptor environment)
            : base(container, transactionLog, environment)
        {
            syntaxSchema = container.Resolve<SyntaxSchemaWrapper>();
        }

        /// <summary>
        /// Tokenizes the trimmed text and scans for the CREATE offset, the object-type keyword and
        /// the name after it. It then swaps in the new name and prefix and returns the text with a
        /// caret just after the new name. It returns null for blank text.
        /// </summary>
        private CompletionResult GenerateAlterText(string text, IDeclaration object2script, bool alter)
        {
            string textForAnalyze = text.Trim();
            if (string.IsNullOrEmpty(textForAnalyze))
                return null;

            ISqlTokenSource tokenSource = Container.Resolve<ITokenSourceProvider>().GetTokens(textForAnalyze, true);

            // Offsets are into the trimmed text; -1 means not seen yet.
            int createTokenOffset = -1;
            int oldObjectTypeNameStartOffset = -1;
            int oldObjectNameStartOffset = -1;
            int oldObjectNameEndOffset = -1;
            bool typeSpecified = false;

            while (tokenSource.NextToken())
            {
                var tokenType = tokenSource.CurrentToken.Type;
                // Each CREATE overwrites the offset, so the last one seen before the scan stops is
                // used.
                if (tokenType == syntaxSchema.GetTokenNumber("create"))
                {
                    createTokenOffset = tokenSource.TextSource.GetOffset(tokenSource.CurrentToken.Start);
                }
                else if (IsDirectiveWithAmbiguousEnding(object2script.Type, tokenType))
                {
                    typeSpecified = true;
                    // Only the first matching type keyword fixes the start offset.
                    if (oldObjectTypeNameStartOffset == -1)
                        oldObjectTypeNameStartOffset = tokenSource.TextSource.GetOffset(tokenSource.CurrentToken.Start);
                }
                else if (typeSpecified)
                {
                    // The first token after the type keyword starts the name. Identifiers, with
                    // ANSI quote mode read from the script state at that token, and strings extend
                    // its end. Dots continue it, and any other token ends the scan.
                    if (oldObjectNameStartOffset < 0)
                        oldObjectNameStartOffset = tokenSource.TextSource.GetOffset(tokenSource.CurrentToken.Start);
                    bool ansiQuotes = environment.GetScriptState(tokenSource.CurrentToken.Start).AnsiQuotes;
                    if (syntaxSchema.SyntaxSchema.IsIdentifier(tokenType, true, ansiQuotes)
                        || TokenInfo.IsString(tokenType))
                    {
                        oldObjectNameEndOffset = tokenSource.TextSource.GetOffset(tokenSource.CurrentToken.End);
                    }
                    else
                        if (tokenType != syntaxSchema.GetTokenNumber("."))
                            break; // object name ends here
                }
            }
            int oldFullNameLength = oldObjectNameEndOffset - oldObjectNameStartOffset;

            var schema = object2script.Parent;

            var cGenerationSettings = new GenerationSettings();
            string objectName = NameGenerator.Generate(object2script, cGenerationSettings).Text;
            string newTextObjectFullName;
            // Objects whose parent is a schema get a schema-and-name form from nameConverter;
            // others get their own name validated with brackets.
            if (schema != null && schema.Type == DeclarationType.Schema)
            {
                string schemaName = NameGenerator.Generate(schema, cGenerationSettings).Text;
                newTextObjectFullName = nameConverter.Build(SchemaObjectNameFormat.SchemaAndName, new string[]{schemaName, objectName});
            }
            else
            {
                newTextObjectFullName = nameConverter.Validate(objectName, ValidateOptions.WithBrackets, null);
            }

            // The name is replaced first because it lies after the prefix, which keeps the earlier
            // offsets valid. Caret example: CREATE PROCEDURE dbo.p with alter false and a
            // 9-character new name has name end 22 and old length 5, giving 22 - (5 - 9) - (6 - 5)
            // = 25. That is right after the name in ALTER PROCEDURE, with one space after CREATE.
            return new CompletionResult(
                textForAnalyze
                    .Remove(oldObjectNameStartOffset, oldFullNameLength)
                    .Insert(oldObjectNameStartOffset, newTextObjectFullName)
                    .Remove(createTokenOffset, oldObjectTypeNameStartOffset - createTokenOffset)
                    .Insert(createTokenOffset, (alter ? "CREATE OR ALTER" : "ALTER") + " "),
                oldObjectNameEndOffset - (oldFullNameLength - newTextObjectFullName.Length) - (6 - (alter ? "CREATE OR ALTER" : "ALTER").Length));
        }

        /// <summary>
        /// Maps the object type to its keyword: FUNCTION for functions and table-valued functions,
        /// PROCEDURE or PROC for procedures, TRIGGER for both trigger kinds, and VIEW for views.
        /// Any other type matches nothing.
        /// </summary>
        private bool IsDirectiveWithAmbiguousEnding(BitSet objectType, int tokenType)
        {
            return objectType == DeclarationType.Function || objectType == DeclarationType.TableValuedFunction
                ? tokenType == syntaxSchema.GetTokenNumber("function")
                : (objectType == DeclarationType.Procedure
                   ? tokenType == syntaxSchema.GetTokenNumber("procedure") || tokenType == syntaxSchema.GetTokenNumber("proc")
                   : ((objectType == DeclarationType.Trigger || objectType == DeclarationType.DdlTrigger)
                      ? tokenType == syntaxSchema.GetTokenNumber("trigger")
                      : (objectType == DeclarationType.View && (tokenType == syntaxSchema.GetTokenNumber("view")))));
        }

        /// <summary>
        /// Returns null when the declaration has no SourceText statements; otherwise each statement
        /// is rewritten in order.
        /// </summary>
        protected override CompletionResult GenerateSourceText(int caretOffset, IDeclaration object2script,
            EntireContext context)
        {
            string[] statements;
            if (!object2script.Properties.IsPropertySupported("SourceText")
                || (statements = object2script.Properties.GetProperty<string[]>("SourceText")) == null)
            {
                return null;
            }

            var result = new System.Text.StringBuilder();
            // When the context's CreateOrAlter flag is true, statements get the CREATE OR ALTER
            // prefix; otherwise they get ALTER.
            bool alter = context.CodeContext.GetProperty<bool>("CreateOrAlter");
            int resultCaret = 0;
            for (int i = 0; i < statements.Length; i++)
            {
                var cr = GenerateAlterText(statements[i], object2script, alter);
                if (cr != null)
                {
                    // The caret comes only from statement 0, and stays 0 if that statement yields
                    // nothing. Two results A and B give A, blank line, GO, blank line, B, blank
                    // line, GO.
                    if (i == 0)
                        resultCaret = cr.CaretOffset;
                    else
                        result.Append("\r\n\r\n");
                    result.Append(cr.Text);
                    result.Append("\r\n\r\n");
                    result.Append("GO");
                }
            }

            var text = result.ToString();
            // Null when no statement produced text.
            return string.IsNullOrEmpty(text)
                ? null
                : new CompletionResult(text.ToString(), resultCaret);
        }

        protected override QualificationType GetColumnQualificationType(int itemIndex)
        {
            // Item index 2 is always Qualified; every other index follows the base.
            return itemIndex == 2 ? QualificationType.Qualified : base.GetColumnQualificationType(itemIndex);
        }

        private string GetNowDateTime(string itemName)
        {
            return DateTimeHelper.GetNowDateTime(itemName);
        }

        protected override string GetParamDefaultValue(TypedDeclaration param)
        {
            // Date/time parameters default to DateTimeHelper's current-time text for the type
            // name, wrapped in single quotes and formatted with the invariant culture.
            if (param.DataTypeInfo.IsDateTimeType)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "'{0}'", GetNowDateTime(param.DataTypeInfo.Name));
            }
            return base.GetParamDefaultValue(param);
        }
    }
}
