/*
 * Builds the fixed set of chat tools the Copilot offers for SQL Server. GetTools makes three
 * object-type parameters that share one name and description but allow different values. It passes
 * them to one name-listing tool and four MetadataTool instances. Each MetadataTool gets a
 * declaration-type key: Ddl, Table|View|Column, Table|ForeignKey or Routine|Parameter.
 * MetadataProvider registers a provider under each of these same keys.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.ComponentModel;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.Copilot.Data.Chat;
using Devart.SytaTor.Copilot.Metadata;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.DeclarationRepository.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.Copilot.SqlServer
{
	internal class CopilotToolsProvider : ICopilotToolsProvider
	{
		private readonly IIocContainer _container;

		public CopilotToolsProvider(IIocContainer container)
		{
			_container = Argument.VerifyNotNull(container, "container");
		}

		public IEnumerable<ICopilotChatTool> GetTools(CopilotContext context)
		{
			// The allowed values are every key of DbObjectTypeConverter.ObjectTypes, so the names
			// tool and ObjectDdl accept all nine types, Database included.
			var parameter1 = new ChatToolParameter
				{
					Name = ChatToolParameters.ObjectType.Name,
					Description = ChatToolParameters.ObjectType.Description,
					IsRequired = true,
					Enum = DbObjectTypeConverter.ObjectTypes.Keys.ToArray()
				};
			// The values come from the enum's ToString, so they match ObjectTypes keys and
			// DbObjectTypeConverter.FromString maps them back to Table or View.
			var tableOrViewParameter = new ChatToolParameter()
				                       	{
				                       		Name = ChatToolParameters.ObjectType.Name,
											Description = ChatToolParameters.ObjectType.Description,
											IsRequired = true,
											Enum = new[] {DbObjectType.Table.ToString(), DbObjectType.View.ToString()}
				                       	};
			var procOrFuncParameter = new ChatToolParameter()
				                       	{
				                       		Name = ChatToolParameters.ObjectType.Name,
				                       		Description = ChatToolParameters.ObjectType.Description,
				                       		IsRequired = true,
				                       		Enum = new[] {DbObjectType.Procedure.ToString(), DbObjectType.Function.ToString()}
				                       	};

			// A new list is built on each call. ForeignKeys takes no object-type parameter, only
			// schema and object name.
			return new List<ICopilotChatTool>()
				       {
				           new ObjectsNamesMetadataTool(context, parameter1, "database"),
						   new MetadataTool(_container, context, "ObjectDdl", "Returns the script, data definition language, DDL of a database object", CopilotDeclarationType.Ddl, ChatToolParameters.SchemaName, ChatToolParameters.ObjectName, parameter1),
                           new MetadataTool(_container, context, "Columns", "Returns columns names for tables and views", DeclarationType.Table | DeclarationType.View | DeclarationType.Column, ChatToolParameters.SchemaName, ChatToolParameters.ObjectName, tableOrViewParameter),
				           new MetadataTool(_container, context, "ForeignKeys", "Returns table foreign keys", DeclarationType.Table | DeclarationType.ForeignKey, ChatToolParameters.SchemaName, ChatToolParameters.ObjectName),
				           new MetadataTool(_container, context, "RoutineParameters", "Returns routine parameters", DeclarationType.Routine | DeclarationType.Parameter, ChatToolParameters.SchemaName, ChatToolParameters.ObjectName, procOrFuncParameter)
				       };
		}
	}
}
