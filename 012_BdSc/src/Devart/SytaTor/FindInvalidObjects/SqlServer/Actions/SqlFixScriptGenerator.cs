namespace Devart.SytaTor.FindInvalidObjects.SqlServer.Actions
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    using Devart.SytaTor;
    using Devart.SytaTor.FindInvalidObjects.Interfaces;
    using Devart.Shell;
    using Devart.SytaTor.FindInvalidObjects.Models;
    using System.Linq;
    #endregion

    /// <summary>
    /// Generate the script for fixing errors.
    /// The scripts contains 'ALTER' subnote for the database objects emmited the error
    /// and 'DROP' subnote for the invalid objects.
    /// The 'ALTER' subnotes are made in full rewriting with the changing of the 'CREATE' reseved word
    /// to the 'ALTER' reseved word.
    /// </summary>
    public class SqlFixScriptGenerator : IFixScriptGenerator
    {
        private readonly ISchemaObjectNameConverter nameConverter;

        public SqlFixScriptGenerator(IIocContainer container)
        {
            nameConverter = container.Resolve<ISchemaObjectNameConverter>();
        }

        /// <summary>
        /// Generate the script in the new document.
        /// </summary>
        /// <param name="connectionSupport">Info about the connection.</param>
        /// <param name="invalidObjectModels">Invalid objects.</param>
        public async void AlterScriptToNewDocument(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels)
        {
            // async void: any exception here goes straight to the synchronization context and
            // cannot be caught by the caller.
            var document = await ServiceManager.Container[connectionSupport.Provider].Resolve<IOpenDocumentProvider>()
              .OpenSqlDocumentAsync(
                  GenerateFixScript(invalidObjectModels, connectionSupport.ServerInformation),
                  connectionSupport.DataConnectionModel,
                  connectionSupport.Database);

            IErrorProvider provider = document as IErrorProvider;
            if (provider != null)
            {
                foreach (InvalidObjectModel model in invalidObjectModels)
                {
                    // Errors are marked only for types that got a real ALTER, because
                    // ScriptPosition is set only in WriteAlterScript.
                    if (validTypes.Contains(model.Type))
                    {
                        foreach (InvalidObjectError error in model.Errors)
                        {
                            provider.AddError(ErrorCategory.Error, error.ToString(), document.Moniker, GetErrorPosition(error.ScriptPosition));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generate the script in the new document.
        /// </summary>
        /// <param name="connectionSupport">Info about the connection.</param>
        /// <param name="invalidObjectModels">Invalid objects.</param>
        public async void DropScriptToNewDocument(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels)
        {
            await ServiceManager.Container[connectionSupport.Provider].Resolve<IOpenDocumentProvider>()
                .OpenSqlDocumentAsync(
                    GenerateDropScript(invalidObjectModels, connectionSupport.ServerInformation),
                    connectionSupport.DataConnectionModel,
                    connectionSupport.Database);
        }

        /// <summary>
        /// Ganerate the script in the cleabboard
        /// </summary>
        /// <param name="connectionSupport">Info about the connection</param> 
        /// <param name="invalidObjectModels">Invalid objects</param>
        public void AlterScriptToClipboard(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels)
        {
            // Clipboard.SetText needs an STA thread and throws on an empty string.
            Clipboard.SetText(GenerateFixScript(invalidObjectModels, connectionSupport.ServerInformation));
        }

        /// <summary>
        /// Ganerate the script in the cleabboard
        /// </summary>
        /// <param name="connectionSupport">Info about the connection</param> 
        /// <param name="invalidObjectModels">Invalid objects</param>
        public void DropScriptToClipboard(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels)
        {
            Clipboard.SetText(GenerateDropScript(invalidObjectModels, connectionSupport.ServerInformation));
        }

        internal static string ReplaceCreateWithAlter(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            Regex replaceCreateRegex = new Regex(@"(?<!--.*)(?<!/\*(?:(?!\*/)[\s\S\r])*?)\bCREATE\b", RegexOptions.IgnoreCase);
            return replaceCreateRegex.Replace(source, "ALTER", 1);
        }

        /// <summary>
        /// The error list may be one-based, so positions are moved by one line and one column
        /// unless it says it is zero-based.
        /// </summary>
        private TextSpan GetErrorPosition(TextSpan pos)
        {
            ITextNavigable errorList = ServiceManager.ErrorList as ITextNavigable;
            if (errorList == null || !errorList.IsZeroBased)
            {
                return pos.Shift(1, 1);
            }
            return pos;
        }

        private string GenerateFixScript(IEnumerable<InvalidObjectModel> invalidObjectModels, IServerInformation container)
        {
            ScriptBuilder builder = new ScriptBuilder(container, nameConverter);
            string lastDatabase = null;
            foreach (InvalidObjectModel invalidObjectModel in invalidObjectModels)
            {
                if (!builder.IsEmpty)
                {
                    builder.WriteEmptySeparator();
                }

                // A USE statement is written only when the database changes, so input grouped by
                // database gives one USE per group.
                if (!String.Equals(lastDatabase, invalidObjectModel.FullNameParts["database"]))
                {
                    lastDatabase = invalidObjectModel.FullNameParts["database"];
                    builder.WriteUse(lastDatabase);
                }

                builder.WriteBeginScript(invalidObjectModel);

                foreach (InvalidObjectError error in invalidObjectModel.Errors)
                {
                    builder.WriteError(error);

                }

                // Types outside validTypes get an error note in place of the ALTER, so the script
                // still lists them.
                if (validTypes.Contains(invalidObjectModel.Type))
                {
                    builder.WriteAlterScript(invalidObjectModel);
                }
                else
                {
                    // Error comments are written before the script, so the error positions set
                    // later take them into account.
                    builder.WriteNote("ERROR: Can't generate the 'ALTER' statement for the " + invalidObjectModel.Type + " type");
                }
            }
            return builder.ToString();
        }

        private string GenerateDropScript(IEnumerable<InvalidObjectModel> invalidObjectModels, IServerInformation container)
        {
            ScriptBuilder builder = new ScriptBuilder(container, nameConverter);
            string lastDatabase = null;
            foreach (InvalidObjectModel invalidObjectModel in invalidObjectModels)
            {
                if (!builder.IsEmpty)
                {
                    builder.WriteEmptySeparator();
                }

                if (!String.Equals(lastDatabase, invalidObjectModel.FullNameParts["database"]))
                {
                    lastDatabase = invalidObjectModel.FullNameParts["database"];
                    builder.WriteUse(lastDatabase);
                }

                builder.WriteBeginDropScript(invalidObjectModel);
                foreach (InvalidObjectError error in invalidObjectModel.Errors)
                {
                    builder.WriteError(error);
                }
                builder.WriteDrop(invalidObjectModel);
            }

            return builder.ToString();
        }


        /// <summary>
        /// The set with type of the objects that can be work.
        /// Only these type of the objects can be working in the work of the checker.
        /// </summary>
        private static HashSet<string> validTypes = new HashSet<string>
        {
            "Procedure",
            "ScalarFunction",
            "TableValuedFunction",
            "Trigger",
            "View",
            "Synonym",
        };

        /// <summary>
        /// The base class that encapsulate all work with
        /// constructing the sql script it eliminates the csharp API.
        /// </summary>
        private class ScriptBuilder
        {
            /// <summary>
            /// The script separator comes from the server information. It stays an object and is
            /// empty when the property is not supported.
            /// </summary>
            private readonly object _scriptSeparator;
            private ISchemaObjectNameConverter _nameConverter;
            private StringBuilder _stringBuilder = new StringBuilder(512);

            /// <summary>
            /// Create the ScriptBuilder.
            /// </summary>
            /// <param name="container">The host service container.</param>
            /// <param name="nameConverter">Schema object name converter.</param>
            public ScriptBuilder(IServerInformation container, ISchemaObjectNameConverter nameConverter)
            {
                // Appending an object goes through its string form.
                _scriptSeparator = container.IsPropertySupported("ScriptSeparator")
                    ? container.GetProperty("ScriptSeparator")
                    : string.Empty;
                _nameConverter = nameConverter;
            }

            /// <summary>
            /// Set to true if the builder contains any information.
            /// </summary>
            public bool IsEmpty
            {
                get { return _stringBuilder.Length == 0; }
            }

            /// <summary>
            /// Write an empty separator to the builder.
            /// An emty separator consists of CRLF and empty line.
            /// </summary>
            public void WriteEmptySeparator()
            {
                _stringBuilder.AppendLine().AppendLine();
            }


            /// <summary>
            /// Write the BeginScript note in the builder.
            /// </summary>
            /// <param name="invalidObjectModel">Invalid object which is the source for the script.</param>
            public void WriteBeginScript(InvalidObjectModel invalidObjectModel)
            {
                _stringBuilder.Append('-').Append('-').AppendLine().Append('-').Append('-').Append(' ').Append("Alter ").Append(invalidObjectModel.Type)
                    .Append(':').Append(' ');
                // Writes a banner such as "--", "-- Alter View: dbo.v1", "--".
                WriteObjectFullName(invalidObjectModel, _nameConverter).AppendLine().Append('-').Append('-').AppendLine();
            }

            /// <summary>
            /// Write the use database for the follow few objects.
            /// </summary>
            /// <param name="dbName">The new database.</param>
            public void WriteUse(string dbName)
            {
                // Adds an extra blank line before a USE statement that does not open the script.
                if (!IsEmpty)
                {
                    _stringBuilder.AppendLine();
                }
                _stringBuilder.Append("USE ")
                    .Append(_nameConverter.Validate(dbName, ValidateOptions.IsQuotedIdentifiersNotSupported))
                    .Append(';')
                    .Append(_scriptSeparator)
                    .AppendLine()
                    .AppendLine();
            }

            /// <summary>
            /// Write the error as the comment.
            /// </summary>
            /// <param name="invalidObjectError">The error.</param>
            public void WriteError(InvalidObjectError invalidObjectError)
            {
                WriteNote(invalidObjectError.ToString());
            }

            /// <summary>
            /// Write the text as the comment.
            /// </summary>
            /// <param name="text"></param>
            public void WriteNote(string text)
            {
                // No line break follows the note unless the separator supplies one, so consecutive
                // notes may share a line.
                _stringBuilder.Append('-').Append('-').Append(' ').Append(text).Append(_scriptSeparator);
            }

            /// <summary>
            /// Write the BeginScript note in the builder.
            /// </summary>
            /// <param name="invalidObjectModel">Invalid object which is the source for the script.</param>
            public void WriteBeginDropScript(InvalidObjectModel invalidObjectModel)
            {
                _stringBuilder.Append('-').Append('-').AppendLine().Append('-').Append('-').Append(" Drop ").Append(invalidObjectModel.Type.ToString())
                    .Append(':').Append(' ');
                WriteObjectFullName(invalidObjectModel, _nameConverter).AppendLine().Append('-').Append('-').AppendLine();
            }

            /// <summary>
            /// Write the 'DROP' subnote.
            /// </summary>
            /// <param name="invalidObjectModel">Invalid object which is the source for the script.</param>
            public void WriteDrop(InvalidObjectModel invalidObjectModel)
            {
                // Every case below relies on this leading line break; the default case then writes
                // only the error note.
                _stringBuilder.AppendLine();
                switch (invalidObjectModel.Type)
                {
                    case "Procedure":
                        _stringBuilder.Append("DROP PROCEDURE ");
                        break;
                    case "ScalarFunction":
                    case "TableValuedFunction":
                        _stringBuilder.Append("DROP FUNCTION ");
                        break;
                    case "Trigger":
                        _stringBuilder.Append("DROP TRIGGER ");
                        break;
                    case "View":
                        _stringBuilder.Append("DROP VIEW ");
                        break;
                    case "Synonym":
                        _stringBuilder.Append("DROP SYNONYM ");
                        break;
                    default:
                        WriteNote("ERROR: Can't generate the 'DROP' statement for the " + invalidObjectModel.Type + " type");
                        return;
                }

                WriteObjectFullName(invalidObjectModel, _nameConverter).Append(";").Append(_scriptSeparator);
            }

            /// <summary>
            /// Write the 'ALTER' subnote.
            /// </summary>
            /// <param name="invalidObjectModel">Invalid object which is the source for the script.</param>
            public void WriteAlterScript(InvalidObjectModel invalidObjectModel)
            {
                int removedLineCount;
                string sourceText = TrimBlankLines(invalidObjectModel.SourceText, out removedLineCount);
                string createText = sourceText;
                if (String.Equals(invalidObjectModel.Type, "Synonym", StringComparison.Ordinal))
                {
                    WriteDrop(invalidObjectModel);
                }
                else
                {
                    sourceText = SqlFixScriptGenerator.ReplaceCreateWithAlter(sourceText);
                }

                _stringBuilder.AppendLine();
                // The offset must be taken after the line break above, so that error positions
                // point to the first line of the source.
                int offset = GetLineCount();
                // ALTER is shorter than the CREATE it replaced, so errors after the keyword on its
                // line move left by the difference.
                int keyword = 0;
                while (keyword < sourceText.Length && sourceText[keyword] == createText[keyword])
                {
                    keyword++;
                }
                string[] keywordLines = createText.Substring(0, keyword).Split('\n');
                foreach (InvalidObjectError error in invalidObjectModel.Errors)
                {
                    bool afterKeyword = !error.Position.IsEmpty && error.Position.Start.Y == keywordLines.Length - 1 + removedLineCount && error.Position.Start.X > keywordLines[keywordLines.Length - 1].Length;
                    // Leading blank lines were removed, so non-empty positions move up by that
                    // many lines. For example, with offset 10 and 2 lines removed, line 5 becomes
                    // 13.
                    error.ScriptPosition = error.Position.Shift(afterKeyword ? sourceText.Length - createText.Length : 0, offset - (error.Position.IsEmpty ? 0 : removedLineCount));
                }
                _stringBuilder.Append(sourceText).Append(_scriptSeparator);
            }

            /// <summary>
            /// Convert the builder to the fina string.
            /// </summary>
            /// <returns>The result script.</returns>
            public override string ToString()
            {
                return _stringBuilder.ToString();
            }

            /// <summary>
            /// Counts '\n' characters, which works for both CRLF and LF line endings.
            /// </summary>
            private int GetLineCount()
            {
                int result = 0;
                for (int i = 0; i < _stringBuilder.Length; i++)
                {
                    if (_stringBuilder[i] == '\n')
                    {
                        result++;
                    }
                }
                return result;
            }

            /// <summary>
            /// Removes only CR and LF characters from both ends and counts only the leading LFs
            /// removed. An all-blank text becomes empty. Null text throws.
            /// </summary>
            private string TrimBlankLines(string text, out int removedLineCount)
            {
                removedLineCount = 0;
                int start = 0, end = text.Length - 1;
                char[] blankChars = new char[] { '\r', '\n' };
                // start trim
                while (start <= end && Array.IndexOf(blankChars, text[start]) >= 0)
                {
                    if (text[start] == '\n')
                    {
                        removedLineCount++;
                    }
                    start++;
                }
                // end trim
                while (end >= start && Array.IndexOf(blankChars, text[end]) >= 0)
                {
                    end--;
                }
                // substring (if needed)
                return (start == 0 && end == text.Length - 1) ? text : text.Substring(start, end - start + 1);
            }
            /// <summary>
            /// Quotes schema and object names separately and joins them with a dot, as in
            /// schema.object.
            /// </summary>
            private StringBuilder WriteObjectFullName(InvalidObjectModel invalidObjectModel, ISchemaObjectNameConverter nameConverter)
            {
                return _stringBuilder.Append(nameConverter.Validate(invalidObjectModel.FullNameParts["schema"], ValidateOptions.IsQuotedIdentifiersNotSupported)).
                    Append('.').
                    Append(nameConverter.Validate(invalidObjectModel.FullNameParts["object"], ValidateOptions.IsQuotedIdentifiersNotSupported));
            }
        }
    }
}
