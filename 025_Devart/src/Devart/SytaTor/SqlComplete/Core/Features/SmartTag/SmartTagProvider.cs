using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
	/// <summary>
	/// Finds the smart tag at the caret: where the caret ends the name of a routine of the database
	/// in an "ALTER PROCEDURE|PROC|FUNCTION name" header (or "CREATE OR ALTER ..."), the tag puts
	/// the routine's script, made by the smart-tag text generator from its definition, in place of
	/// the header.
	/// </summary>
	internal class SmartTagProvider
	{
		private const string DefinitionQuery = "SELECT OBJECT_DEFINITION(OBJECT_ID(@name))";

		private readonly IIocContainer container;

		public SmartTagProvider(IIocContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// The script the tag at the caret (an offset in the text) puts in place of the header,
		/// which starts at headerStart; null where no tag stands.
		/// </summary>
		public CompletionResult GetSmartTag(string text, int caret, IDataConnectionSupport connectionSupport, string database, out int headerStart)
		{
			headerStart = -1;
			text = (text ?? string.Empty).Substring(0, caret);
			if (text.Length == 0 || char.IsWhiteSpace(text[text.Length - 1]))
			{
				return null;
			}
			List<SqlToken> tokens = WrittenName.GetTokens(text);
			int i = tokens.Count - 1;
			string name = WrittenName.ReadBackwards(tokens, ref i);
			if (name == null || i < 1 || !IsWord(tokens[i], "PROCEDURE", "PROC", "FUNCTION") || !IsWord(tokens[i - 1], "ALTER"))
			{
				return null;
			}
			bool createOrAlter = i >= 3 && IsWord(tokens[i - 2], "OR") && IsWord(tokens[i - 3], "CREATE");
			IDeclaration routine = new CatalogueDeclarations(container, connectionSupport, database).Find(name, DeclarationType.Routine);
			if (routine == null)
			{
				return null;
			}
			string routineName = container.Resolve<ISchemaObjectNameConverter>().Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, routine.Parent.Name, routine.Name);
			string definition = null;
			QueryHelper.ExecuteReader(connectionSupport, DefinitionQuery, new Hashtable { { "@name", routineName } }, delegate (IDataReader reader)
			{
				if (reader.Read() && !reader.IsDBNull(0))
				{
					definition = reader.GetString(0);
				}
			}, routine.Parent.Parent != null ? routine.Parent.Parent.Name : database);
			if (definition == null)
			{
				return null;
			}
			routine.Properties.SetProperty("SourceText", new[] { definition });
			ICodeContext place = container.Resolve<ICodeContextsFactory>().CreateContext(CodeContexts.Routine);
			place.SetProperty("CreateOrAlter", createOrAlter);
			SqlToken header = tokens[createOrAlter ? i - 3 : i - 1];
			headerStart = new TextSource(text).GetOffset(header.Start);
			return container.Resolve<SmartTagTextGenerator>(container, null, new ScriptEnvironmentDescriptor()).GenerateText(caret - headerStart, routine, new EntireContext(place));
		}

		private static bool IsWord(SqlToken token, params string[] words)
		{
			return Array.Exists(words, w => string.Equals(token.Text, w, StringComparison.OrdinalIgnoreCase));
		}
	}
}
