/*
 * Answers a chat tool that asks for object names. It takes the object types the subclass offers
 * and narrows them to the one objectType names, if that parameter is given. For each type it
 * collects the declarations from the declaration provider that the registry returns for that type.
 * The names come back as one text: schema-qualified one per line, or grouped under their schema,
 * as GroupByParent chooses. When no declaration is read, the nothing-found text is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Lists the names of the objects of the database, of the object type the call names or of
	/// every type the provider offers.
	/// </summary>
	public abstract class AllObjectsNamesMetadataProvider : MetadataProviderBase, IMetadataProvider
	{
		protected AllObjectsNamesMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// True: the names are written under their schema; false: schema-qualified, one a line.
		/// </summary>
		protected abstract bool GroupByParent { get; }

		protected abstract BitSet[] GetObjectTypes(CopilotContext context);

		public Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			BitSet[] types = GetObjectTypes(context);
			string typeName;
			// The type name goes through the registered converter and then ToDeclarationType. A
			// type outside the eight it maps gives null. Only the listed types equal to the result
			// are kept.
			if (parameters.TryGet(ChatToolParameters.ObjectType.Name, out typeName))
			{
				BitSet requested = ToDeclarationType(Container.Resolve<IDbObjectTypeConverter>().FromString(typeName));
				types = types.Where(type => type == requested).ToArray();
			}
			var declarations = new List<IDeclaration>();
			foreach (BitSet type in types)
			{
				var provider = Container.Resolve<ICopilotMetadataProvider>().GetMetadataProvider(type) as IDeclarationMetadataProvider;
				if (provider != null)
				{
					// Each provider is waited on with .Result, one after another, so the call
					// blocks until every type has been read.
					declarations.AddRange(provider.GetDeclarationsAsync(context, parameters, cancellationToken).Result);
				}
			}
			if (declarations.Count == 0)
			{
				return Task.FromResult(DeclarationFormatter.NothingFound);
			}
			if (!GroupByParent)
			{
				// Example: Orders under dbo and a parentless Sales give the two lines dbo.Orders
				// and Sales.
				return Task.FromResult(string.Join(Environment.NewLine, declarations.Select(d => d.Parent == null ? d.Name : d.Parent.Name + "." + d.Name)));
			}
			var lines = new List<string>();
			// Parentless names share the empty key and are listed under "(database)". Groups keep
			// the order in which their first name appears, for example a "dbo:" line followed by
			// its names indented two spaces.
			foreach (IGrouping<string, IDeclaration> group in declarations.GroupBy(d => d.Parent?.Name ?? string.Empty))
			{
				lines.Add(group.Key.Length == 0 ? "(database)" : group.Key + ":");
				lines.AddRange(group.Select(d => "  " + d.Name));
			}
			return Task.FromResult(string.Join(Environment.NewLine, lines));
		}

		private static BitSet ToDeclarationType(DbObjectType type)
		{
			if (type == DbObjectType.Table) return DeclarationType.Table;
			if (type == DbObjectType.View) return DeclarationType.View;
			if (type == DbObjectType.Procedure) return DeclarationType.Procedure;
			if (type == DbObjectType.Function) return DeclarationType.Function;
			if (type == DbObjectType.Trigger) return DeclarationType.Trigger;
			if (type == DbObjectType.DdlTrigger) return DeclarationType.DdlTrigger;
			if (type == DbObjectType.Synonym) return DeclarationType.Synonym;
			if (type == DbObjectType.Sequence) return DeclarationType.Sequence;
			return null;
		}
	}
}
