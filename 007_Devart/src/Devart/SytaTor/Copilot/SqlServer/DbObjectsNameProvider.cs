/*
 * Sets which SQL Server declaration kinds the all-object-names listing covers, and asks for the
 * names to be grouped by parent. The lookup itself is done by the base
 * AllObjectsNamesMetadataProvider. MetadataProvider registers this class under
 * CopilotDeclarationType.AllObjectsNames.
 */
using Devart.SytaTor.Copilot.Metadata;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class DbObjectsNameProvider : AllObjectsNamesMetadataProvider
	{
		public DbObjectsNameProvider(IIocContainer container) : base(container)
		{
		}

		protected override bool GroupByParent
		{
			get
			{
				return true;
			}
		}

		protected override BitSet[] GetObjectTypes(Data.CopilotContext context)
		{
			// The context is ignored, so every call returns the same eight kinds. Database,
			// Routine and Column are not among them.
			return new[]
				       {
					       DeclarationRepository.DeclarationType.Table, DeclarationRepository.DeclarationType.View, DeclarationRepository.DeclarationType.Procedure,
					       DeclarationRepository.DeclarationType.Function, DeclarationRepository.DeclarationType.Trigger, DeclarationRepository.DeclarationType.DdlTrigger,
					       DeclarationRepository.DeclarationType.Sequence, DeclarationRepository.DeclarationType.Synonym
				       };
		}
	}
}
