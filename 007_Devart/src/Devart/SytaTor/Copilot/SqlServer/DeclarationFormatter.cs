/*
 * Formats declaration lists for SQL Server. Trigger names get their owning table appended; every
 * other type goes to the base formatter.
 */
using System.Collections.Generic;
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.DeclarationRepository.SqlServer;
using Devart.Shell.Common;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class DeclarationFormatter : Metadata.DeclarationFormatter
	{
		public override string Format(BitSet type, IEnumerable<IDeclaration> declarations)
		{
			if (type == DeclarationRepository.DeclarationType.Trigger)
			{
				// The cast requires every declaration passed with the Trigger type to be a
				// SqlServerTriggerDeclaration; any other kind throws InvalidCastException.
				return FormatObjectList(declarations, declaration => GetTriggerFullName((SqlServerTriggerDeclaration) declaration));
			}
			return base.Format(type, declarations);
		}

		private static string GetTriggerFullName(SqlServerTriggerDeclaration declaration)
		{
			// When TriggerObject or its Name is null, the text still ends with " on table ",
			// followed by the formatted empty string.
			return FormatObjectName(declaration) + " on table " + (FormatObjectName(declaration.TriggerObject?.Name ?? string.Empty));
		}
	}
}
