/*
 * Registers one metadata provider per key for SQL Server. A key is either a CopilotDeclarationType
 * value or a combination of DeclarationType flags. Callers look providers up by these same
 * combinations: CopilotToolsProvider passes them to its tools, and ForeignKeyMetadataProvider
 * resolves Table|View|Column. Most entries are DeclarationMetadataProvider instances, each given a
 * code context, a scope of parent types and the types to collect.
 */
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete;
using Devart.Shell;
using DeclarationType = Devart.SytaTor.DeclarationRepository.DeclarationType;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class MetadataProvider : Metadata.MetadataProvider
	{
		public MetadataProvider(IIocContainer container) : base(container)
		{
			// Most entries share the Database|Schema scope. The DdlTrigger entry uses Database
			// alone.
			var scope = DeclarationType.Database | DeclarationType.Schema;
			RegisterProvider(CopilotDeclarationType.AllObjectsNames, new DbObjectsNameProvider(container));

			RegisterProvider(CopilotDeclarationType.Ddl, new DdlMetadataProvider(container));

			RegisterProvider(DeclarationType.Table, new DeclarationMetadataProvider(container, CodeContexts.Table, scope, DeclarationType.Table));
			// For columns the scope adds Table and View to database and schema, and only Column
			// declarations are collected. The Columns tool's key matches this entry.
			RegisterProvider(DeclarationType.Table | DeclarationType.View | DeclarationType.Column, new DeclarationMetadataProvider(container, CodeContexts.Ddl, scope | DeclarationType.Table | DeclarationType.View, DeclarationType.Column));
			RegisterProvider(DeclarationType.Table | DeclarationType.ForeignKey, new ForeignKeyMetadataProvider(container));
			RegisterProvider(DeclarationType.View, new DeclarationMetadataProvider(container, CodeContexts.View, scope, DeclarationType.View));

			RegisterProvider(DeclarationType.Routine, new DeclarationMetadataProvider(container, CodeContexts.Routine, scope, DeclarationType.Routine));
			RegisterProvider(DeclarationType.Procedure, new DeclarationMetadataProvider(container, CodeContexts.Routine, scope, DeclarationType.Procedure));
			// The Function key collects both Function and TableValuedFunction. The parameter keys
			// below register each function kind separately.
			RegisterProvider(DeclarationType.Function, new DeclarationMetadataProvider(container, CodeContexts.Function, scope, DeclarationType.Function | DeclarationType.TableValuedFunction));
			// The RoutineParameters tool's key, Routine|Parameter, selects this dedicated provider
			// rather than one of the kind-specific parameter entries that follow.
			RegisterProvider(DeclarationType.Routine | DeclarationType.Parameter, new RoutineParametersMetadataProvider(container, scope));
			RegisterProvider(DeclarationType.Procedure | DeclarationType.Parameter, new DeclarationMetadataProvider(container, CodeContexts.RoutineParameters, scope, DeclarationType.Procedure | DeclarationType.Parameter));
			RegisterProvider(DeclarationType.Function | DeclarationType.Parameter, new DeclarationMetadataProvider(container, CodeContexts.RoutineParameters, scope, DeclarationType.Function | DeclarationType.Parameter));
			RegisterProvider(DeclarationType.TableValuedFunction | DeclarationType.Parameter, new DeclarationMetadataProvider(container, CodeContexts.RoutineParameters, scope, DeclarationType.TableValuedFunction | DeclarationType.Parameter));

			RegisterProvider(DeclarationType.Trigger, new DeclarationMetadataProvider(container, CodeContexts.Trigger, scope, DeclarationType.Trigger));
			RegisterProvider(DeclarationType.DdlTrigger, new DeclarationMetadataProvider(container, CodeContexts.Trigger, DeclarationType.Database, DeclarationType.DdlTrigger));
			RegisterProvider(DeclarationType.Synonym, new SynonymMetadataProvider(container));
			RegisterProvider(DeclarationType.Sequence, new DeclarationMetadataProvider(container, CodeContexts.Sequence, scope, DeclarationType.Sequence));
		}
	}
}
