using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Writes one declaration a line, schema-qualified; an empty list gives a line that says so.
	/// </summary>
	public class DeclarationFormatter : IDeclarationFormatter
	{
		public const string NothingFound = "No objects found.";

		public virtual string Format(BitSet type, IEnumerable<IDeclaration> declarations)
		{
			return FormatObjectList(declarations, FormatObjectName);
		}

		protected static string FormatObjectList(IEnumerable<IDeclaration> declarations, Func<IDeclaration, string> format)
		{
			List<string> lines = (declarations ?? Enumerable.Empty<IDeclaration>()).Select(format).ToList();
			return lines.Count == 0 ? NothingFound : string.Join(Environment.NewLine, lines);
		}

		/// <summary>
		/// The name with its owners below the database ("dbo.T", "dbo.T.id").
		/// </summary>
		protected static string FormatObjectName(IDeclaration declaration)
		{
			var parts = new List<string>();
			for (IDeclaration current = declaration; current != null; current = current.Parent)
			{
				if (current.Type == DeclarationType.Database)
				{
					break;
				}
				parts.Insert(0, FormatObjectName(current.Name));
			}
			return string.Join(".", parts);
		}

		protected static string FormatObjectName(string name)
		{
			return name ?? string.Empty;
		}
	}
}
