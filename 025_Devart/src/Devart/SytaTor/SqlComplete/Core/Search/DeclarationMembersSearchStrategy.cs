using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Finds the declarations to offer at the caret: those of the place's kinds whose name starts
	/// with the part written and whose owners are the qualifier parts written before it.
	/// </summary>
	internal class DeclarationMembersSearchStrategy
	{
		public DeclarationMembersSearchStrategy(IIocContainer container, SearchStrategyParameters parameters)
		{
			Container = container;
			Parameters = parameters;
		}

		protected IIocContainer Container { get; private set; }

		protected SearchStrategyParameters Parameters { get; private set; }

		/// <summary>
		/// Whether the declarations that stand in for owners missing from the catalogue are taken
		/// out after the search.
		/// </summary>
		protected virtual bool AutoFilterVirtualOwners
		{
			get { return true; }
		}

		/// <summary>
		/// The declarations of the storage to offer.
		/// </summary>
		public IList<IDeclaration> Search(IIncompletesStorage incompletesStorage)
		{
			return SearchInternal(new List<IScope> { incompletesStorage }, incompletesStorage);
		}

		protected virtual IList<IDeclaration> SearchInternal(IList<IScope> scopes, IIncompletesStorage incompletesStorage)
		{
			var result = new List<IDeclaration>();
			foreach (IScope scope in scopes)
			{
				foreach (IDeclaration declaration in scope.Declarations)
				{
					if (IsDeclarationAllowed(declaration, Parameters) && MatchesTree(Parameters.SearchTree, declaration))
					{
						result.Add(declaration);
					}
				}
			}
			if (AutoFilterVirtualOwners)
			{
				FilterVirtualDeclarations(result, incompletesStorage);
			}
			return result;
		}

		protected virtual bool IsDeclarationAllowed(IDeclaration declaration, IDeclarationSearchCriteria searchCriteria)
		{
			return declaration.Type.Intersects(searchCriteria.Types)
				&& declaration.Name != null
				&& declaration.Name.StartsWith(searchCriteria.Prefix ?? string.Empty, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// True when the declaration is offered without its owners being checked against the
		/// node's qualifier parts: when there is no name tree.
		/// </summary>
		protected virtual bool SkipNodeMatch(SearchTreeNode node, IDeclaration declaration)
		{
			return node == null;
		}

		/// <summary>
		/// Takes out the declarations that stand in for owners missing from the catalogue.
		/// </summary>
		protected void FilterVirtualDeclarations(List<IDeclaration> declarations, IIncompletesStorage incompletesStorage)
		{
			declarations.RemoveAll(d => d.Properties.IsPropertySupported("IsVirtual"));
		}

		/// <summary>
		/// Without a qualifier every declaration matches; with one, the declaration's owners are
		/// the qualifier's parts, nearest first, each of an owner kind of the place.
		/// </summary>
		private bool MatchesTree(SearchTreeNode node, IDeclaration declaration)
		{
			if (SkipNodeMatch(node, declaration))
			{
				return true;
			}
			SearchTreeNode ownerNode = node.Owner;
			if (ownerNode == null)
			{
				return true;
			}
			IDeclaration owner = declaration.Parent;
			if (owner == null || !owner.Type.Intersects(Parameters.CodeContext.OwnersTypeFilter))
			{
				return false;
			}
			BitSet directOwnerTypes = Parameters.CodeContext.DirectOwnersTypeFilter;
			if (directOwnerTypes != null && !owner.Type.Intersects(directOwnerTypes))
			{
				return false;
			}
			for (; ownerNode != null; ownerNode = ownerNode.Owner, owner = owner.Parent)
			{
				if (owner == null || !string.Equals(owner.Name, ownerNode.Name, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}
	}
}
