using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.Shell;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;
using Devart.SytaTor.SqlComplete.Core.Search;

namespace Devart.SytaTor.SqlComplete.Core.Features.MemberList
{
	/// <summary>
	/// Makes the member list for the caret of a script on a connection: the place (the context
	/// factory's kinds for it), the catalogue's declarations (synonyms resolved to their targets)
	/// and the search of those the place offers.
	/// </summary>
	internal class MemberListProvider
	{
		private static readonly Regex RegularIdentifier = new Regex(@"^[\p{L}_][\p{L}\p{Nd}_@#$]*$");

		private readonly IIocContainer container;

		public MemberListProvider(IIocContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// The member list at the caret (an offset in the text); null where no name is looked up.
		/// includeDefaultSchema inserts the schema of the objects of the default schema as well.
		/// </summary>
		public MemberList GetMemberList(string text, int caret, IDataConnectionSupport connectionSupport, string database, bool includeDefaultSchema)
		{
			text = text ?? string.Empty;
			caret = Math.Max(0, Math.Min(caret, text.Length));
			ContextDetectionResult detection = new CodeContextDetector().Detect(text.Substring(0, caret));
			if (detection == null)
			{
				return null;
			}
			ICodeContext codeContext = container.Resolve<ICodeContextsFactory>().CreateContext(detection.Context);
			var catalogue = new CatalogueDeclarations(container, connectionSupport, database);
			var parameters = new SearchStrategyParameters(codeContext, SearchTreeNode.Build(detection.Qualifier), detection.Prefix, catalogue.DefaultOwners, GetLocation(text, caret));
			IList<IDeclaration> found = container.Resolve<DeclarationMembersSearchStrategy>(container, parameters).Search(catalogue.Storage);
			List<MemberListItem> items = found
				.Select(d => new MemberListItem(d, GetText(d), GetInsertText(d, detection.Qualifier.Count > 0, includeDefaultSchema)))
				.OrderBy(i => i.Text, StringComparer.OrdinalIgnoreCase)
				.ToList();
			return new MemberList(codeContext, items, detection.NameStart, caret - detection.NameStart);
		}

		/// <summary>
		/// An object of a schema is shown with its schema, anything else by its name.
		/// </summary>
		private static string GetText(IDeclaration declaration)
		{
			return IsSchemaObject(declaration) ? declaration.Parent.Name + "." + declaration.Name : declaration.Name;
		}

		/// <summary>
		/// An object of a schema is inserted with its schema unless it is written after a qualifier
		/// or its schema is the default one (IncludeDefaultSchema inserts that too).
		/// </summary>
		private static string GetInsertText(IDeclaration declaration, bool qualified, bool includeDefaultSchema)
		{
			string name = Quote(declaration.Name);
			if (qualified || !IsSchemaObject(declaration))
			{
				return name;
			}
			bool defaultSchema = string.Equals(declaration.Parent.Name, CatalogueDeclarations.DefaultSchema, StringComparison.OrdinalIgnoreCase);
			return defaultSchema && !includeDefaultSchema ? name : Quote(declaration.Parent.Name) + "." + name;
		}

		private static bool IsSchemaObject(IDeclaration declaration)
		{
			return declaration.Parent != null && declaration.Parent.Type == DeclarationType.Schema;
		}

		private static string Quote(string name)
		{
			return RegularIdentifier.IsMatch(name) ? name : "[" + name.Replace("]", "]]") + "]";
		}

		private static Point GetLocation(string text, int caret)
		{
			int line = 0;
			int lineStart = 0;
			for (int i = 0; i < caret; i++)
			{
				if (text[i] == '\n')
				{
					line++;
					lineStart = i + 1;
				}
			}
			return new Point(caret - lineStart, line);
		}
	}
}
